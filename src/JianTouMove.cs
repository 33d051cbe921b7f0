/*
 * Once a second, this slides the object along local Z toward MoveZ, and it snaps the object back
 * to its starting local position when each one-second tween completes.
 */
using UnityEngine;
using DG.Tweening;

public partial class JianTouMove : MonoBehaviour {

    Tweener T_tween;
    public float MoveZ;
    Vector3 RecordPos;
    // Use this for initialization
    void Start () {
        InvokeRepeating("Move", 0, 1);
        RecordPos = transform.localPosition;
    }

    void Move()
    {
        T_tween = transform.DOLocalMoveZ(MoveZ, 1, false);
        T_tween.Play();
        T_tween.OnComplete(ResetPos);

    }

    void ResetPos() {
        transform.localPosition = RecordPos;
    }
}
