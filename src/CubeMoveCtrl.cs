// Written for the build: phy_zenvano_095 drives its black bars (the dark lines laid next to the
// salt's colour strip) through CubeMoveCtrl, which no file held. Like CreateCubeCtrl's salt groups,
// each bar moves along x at the speed the experiment gives it; AwakeState puts it back at the start
// spot and size the experiment laid it out with and shows it again.
using UnityEngine;

public class CubeMoveCtrl : MonoBehaviour
{
    public Vector3 MoveStartPos;
    public Vector3 MoveStartScale;
    public float MoveSpeed;
    public Renderer CurrRenderer;
    public Renderer ChildRenderer;

    void Awake()
    {
        CurrRenderer = GetComponent<Renderer>();
        ChildRenderer = transform.GetChild(0).GetComponent<Renderer>();
    }

    void FixedUpdate()
    {
        transform.localPosition += new Vector3(MoveSpeed, 0, 0);
    }

    public void AwakeState()
    {
        transform.localPosition = MoveStartPos;
        transform.localScale = MoveStartScale;
        CurrRenderer.enabled = true;
        ChildRenderer.enabled = true;
    }
}
