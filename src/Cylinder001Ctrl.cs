/*
 * On any frame where Lab3D.mouseState is 1 and this object is on layer 8, the cylinder is moved
 * between two tweened poses. Each move also switches Object002's BoxCollider and calls a
 * phy_zenvano_046 routine. Layer 8 acts as a one-shot trigger: after handling, the layer drops to
 * 0 and ShowLine.UseObj is cleared. When Object002 and its parent sit at their TCControler max x,
 * CheckJinGu must also pass. Closing moves can set IsReduce and readData.IndexCanAdd once,
 * depending on which data table is active.
 */
using DG.Tweening;
using UnityEngine;

public class Cylinder001Ctrl : MonoBehaviour
{
    public bool IsJinGu;
    public bool IsReduce;
    public GameObject gmeCylinder;
    public YbkcSelect ybkcSelect;

    bool IsFirstFrameDown;

    // Start is called before the first frame update
    private void Start()
    {
        IsJinGu = false;
        IsReduce = false;
    }

    private void Update()
    {
        if (Lab3D.mouseState == 1)
        {
            IsFirstFrameDown = false;

            if (gameObject.layer == 8)
            {
                Vector3 transP = Instance046.instance.phygao046.Object002.transform.parent.position;

                // This gate is looser than CheckJinGu. Example: with local x at max minus 0.01,
                // this test passes but CheckJinGu fails, so TiShiWeiJinTieBeiCeWuTi is called and
                // nothing moves.
                if (transP.x >= Instance046.instance.phygao046.Object002.transform.parent.GetComponent<TCControler>().max.x - 0.001f
                    && Instance046.instance.phygao046.Object002.transform.localPosition.x >= Instance046.instance.phygao046.Object002.transform.GetComponent<TCControler>().max.x - 0.02f
                    && transP.y <= 0.15f)
                {
                    if (CheckJinGu())
                        BothUV();
                    else
                        phy_zenvano_046.TiShiWeiJinTieBeiCeWuTi();
                }
                else
                {
                    BothUV();
                }

                // Without this reset, the toggle would repeat every frame while mouseState stays
                // 1.
                gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        if (Lab3D.mouseState == 0)
        {
            if (!IsFirstFrameDown)
                IsFirstFrameDown = true;
        }
    }

    void BothUV()
    {
        // The opening branch returns early, so the IsReduce checks below run only on the closing
        // move.
        if (IsJinGu)
        {
            gmeCylinder.transform.DOLocalMoveZ(2.12f, 1.2f);
            gmeCylinder.transform.DOLocalRotate(new Vector3(0, 0, 0), 1.2f).SetEase(Ease.Linear);
            Instance046.instance.phygao046.Object002.GetComponent<BoxCollider>().enabled = true;
            phy_zenvano_046.TiShiYiSongKai();
            IsJinGu = false;
            return;
        }

        gmeCylinder.transform.DOLocalMoveZ(2.05f, 1.2f);
        gmeCylinder.transform.DOLocalRotate(new Vector3(0, 0, 170), 1.2f).SetEase(Ease.Linear);
        Instance046.instance.phygao046.Object002.GetComponent<BoxCollider>().enabled = false;
        phy_zenvano_046.TiShiYiJinGu();
        IsJinGu = true;

        // The three table checks run in order, and once IsReduce is true the later ones are
        // skipped. Only Start clears it here.
        if (!IsReduce && Instance046.instance.Data_Table_WaiJing.activeSelf)
        {
            Vector3 gunlunPos = Instance046.instance.phygao046.Object002.transform.localPosition;
            // The threshold grows as JSG_Scale shrinks. At JSG_Scale 6 the last term is zero,
            // leaving 33 times the world x gap minus 0.037456695.
            if (gunlunPos.x >=
                (Instance046.instance.phygao046.SphereLeft.transform.position.x - Instance046.instance.phygao046.JinShuGuan1.transform.position.x) * 33
                - 0.037456695f + 0.16283756f * (6f - Instance046.instance.JSG_Scale))
            {
                if (Instance046.instance.phygao046.JinShuGuan1.activeSelf)
                {
                    IsReduce = true;
                    Instance046.instance.readData.IndexCanAdd = true;
                }
            }
        }

        if (!IsReduce && Instance046.instance.Data_Table_NeiJing.activeSelf)
        {
            Vector3 gunlunPos = Instance046.instance.phygao046.Object002.transform.localPosition;
            // Example: at JSG_Scale 3 the limit is 0.188. At 4 it becomes 0.188 − 0.26864 =
            // −0.08064.
            if (gunlunPos.x <= 0.188f - 0.26864f * (Instance046.instance.JSG_Scale - 3f))
            {
                if (Instance046.instance.phygao046.JinShuGuan2.activeSelf)
                {
                    IsReduce = true;
                    Instance046.instance.readData.IndexCanAdd = true;
                }
            }
        }

        if (!IsReduce && Instance046.instance.Data_Table_ShenDu.activeSelf)
        {
            Vector3 gunlunPos = Instance046.instance.phygao046.Object002.transform.localPosition;
            // This compares Object002's local x with its own TCControler max rather than its
            // parent's.
            if (gunlunPos.x <= Instance046.instance.phygao046.Object002.transform.GetComponent<TCControler>().max.x)
            {
                if (Instance046.instance.phygao046.LiangTong1.activeSelf)
                {
                    IsReduce = true;
                    Instance046.instance.readData.IndexCanAdd = true;
                }
            }
        }
    }


    public bool CheckJinGu()
    {
        // Both distances are absolute, so a position just past max within 0.001 also counts.
        if (Mathf.Abs(Instance046.instance.phygao046.Object002.transform.parent.GetComponent<TCControler>().max.x - Instance046.instance.phygao046.Object002.transform.parent.position.x) <= 0.001f)
        {
            if (Mathf.Abs(Instance046.instance.phygao046.Object002.transform.GetComponent<TCControler>().max.x - Instance046.instance.phygao046.Object002.transform.localPosition.x) <= 0.001f)
            {
                return true;
            }
        }

        return false;
    }
}
