/*
 * Makes the object's X scale pulse: every 0.1 s the X scale grows by 0.001, then shrinks back by
 * the same step shortly after.
 */
using UnityEngine;

public class FireScale : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("FangDa", 0, 0.1f);
        // The 0.01 s offset makes each shrink follow its grow, so the widened state lasts about
        // 0.01 s per cycle.
        InvokeRepeating("SuoXiao", 0.01f, 0.1f);
    }
    void FangDa()
    {
        gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x + 0.001f, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
    }

    void SuoXiao()
    {
        gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - 0.001f, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
    }
}
