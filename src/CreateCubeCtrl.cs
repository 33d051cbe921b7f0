/*
 * Builds a column of prefab cubes whose colors step through ramps of the red, green and blue
 * channels, then slides the whole column toward MoveEndPos once IsCanMove is set. Start finds the
 * prefab and the phy_zenvano_095 controller, records the starting local position and spawns the
 * cubes as children. FixedUpdate moves the parent, and when its x reaches the end it hides the
 * controller's CanvasCamera and resets every registered CreateCubeCtrl through AwakeState.
 * OnDestroy frees the materials of the children.
 */
using UnityEngine;

//这个脚本就是用来创造立方体并生成的
public partial class CreateCubeCtrl : MonoBehaviour
{
    // Declarations the script uses and no file held.
    public Vector3 MoveStartPos;
    public Vector3 MoveEndPos;
    public Vector3 CubeLocalScale;
    //用来提供方块生成过程中RGB的渐变
    float r; float g; float b; float a;

    //用来控制出生点，每一次生成都下降 DelePerTime 
    float DelePerTime;

    //立方体预制体
    GameObject CubePerfab;
    //用来控制生成的方块的出生的Y，每次都下降DelePerTime 让方块生成过程更好控制
    float CubePosY;

    //用来控制是否可以开始运动
    public bool IsCanMove;//这个是全局使用的，物块是否可以开始运动的标志
    /// <summary>
    /// Looked up by name in Start, so a scene object named "phy_zenvano_095" carrying that component
    /// must exist.
    /// </summary>
    phy_zenvano_095 _phy_zenvano_095;
    // Use this for initialization
    void Start()
    {
        CubePerfab = GameObject.Find("phy_zenvano_095_createCube_objPrefab");
        _phy_zenvano_095 = GameObject.Find("phy_zenvano_095").GetComponent<phy_zenvano_095>();
        // Saved before any motion so that AwakeState can return the object to this spot later.
        MoveStartPos = transform.localPosition;
        CreateCube();
    }

    void FixedUpdate()
    {
        //是否可以运动
        if (IsCanMove)
        {
            //物块从当前位置运动到MoveEndPos
            transform.localPosition =
                Vector3.MoveTowards(
                    transform.localPosition,
                    MoveEndPos,
                    0.00005f//这个参数是速度 刚刚好
                );
            Vector3 pos = transform.localPosition;
            // Only x is compared, so arrival is judged on that axis alone; if the start already
            // lies at or past MoveEndPos.x, the reset fires on the first moving step.
            if (pos.x >= MoveEndPos.x)
            {
                _phy_zenvano_095.CanvasCamera.SetActive(false);
                //让场景中所有的物块回到初始状态
                for (int i = 0; i < _phy_zenvano_095.ListCreateCubeCtrl.Count; i++)
                {
                    // AwakeState clears IsCanMove and deactivates each object, so movement stops
                    // after this pass.
                    _phy_zenvano_095.ListCreateCubeCtrl[i].AwakeState();
                }
            }
        }
    }

    //这个方法是用来依次创建各组渐变颜色的物块的
    private void CreateCube()
    {
        #region G 由小到大
        // Six cubes with g = 0, 51, 102, 153, 204, 255; 51 is 255/5, so each ramp covers the full
        // channel in five steps, while r, b and a keep whatever they hold at this point.
        for (int j = 0; j < 6; j++)
        {
            g = 51 * j;
            GameObject go01 = Instantiate(CubePerfab);
            go01.transform.parent = this.transform;
            go01.transform.localPosition = new Vector3(0, CubePosY, 0);
            go01.transform.localScale = CubeLocalScale;
            // The channels are floats, so dividing by 255 maps 0–255 to Unity's 0–1 color range;
            // for example g = 102 gives 0.4.
            go01.GetComponent<Renderer>().material.color = new Color(r / 255, (g / 255), (b / 255), (a / 255));
            // Each new cube sits DelePerTime below the previous one, so the column grows downward.
            CubePosY -= DelePerTime;
        }
        #endregion

        #region R 由大到小
        for (int i = 0; i < 5; i++)
        {
            // Continues from the current g and b; r goes 204, 153, 102, 51, 0.
            r = 255 - 51 * (i + 1);
            GameObject go02 = Instantiate(CubePerfab);
            go02.transform.parent = this.transform;
            go02.transform.localPosition = new Vector3(0, CubePosY, 0);
            go02.transform.localScale = CubeLocalScale;
            go02.GetComponent<Renderer>().material.color = new Color(r / 255, (g / 255), (b / 255), (a / 255));
            CubePosY -= DelePerTime;
        }
        #endregion

        #region B 由小到大
        for (int k = 0; k < 5; k++)
        {
            // b goes 51, 102, 153, 204, 255; the remaining ramps follow the same pattern of one
            // channel changing by 51 per cube, for 31 cubes in all.
            b = 51 * (k + 1);
            GameObject go03 = Instantiate(CubePerfab);
            go03.transform.parent = this.transform;
            go03.transform.localPosition = new Vector3(0, CubePosY, 0);
            go03.transform.localScale = CubeLocalScale;
            go03.GetComponent<Renderer>().material.color = new Color(r / 255, (g / 255), (b / 255), (a / 255));
            CubePosY -= DelePerTime;
        }
        #endregion

        #region G 由大到小
        for (int k = 0; k < 5; k++)
        {
            // g goes 204, 153, 102, 51, 0.
            g = 255 - 51 * (k + 1);
            GameObject go04 = Instantiate(CubePerfab);
            go04.transform.parent = this.transform;
            go04.transform.localPosition = new Vector3(0, CubePosY, 0);
            go04.transform.localScale = CubeLocalScale;
            go04.GetComponent<Renderer>().material.color = new Color(r / 255, (g / 255), (b / 255), (a / 255));
            CubePosY -= DelePerTime;
        }
        #endregion

        #region R 由小到大
        for (int l = 0; l < 5; l++)
        {
            // r goes 51, 102, 153, 204, 255.
            r = 51 * (l + 1);
            GameObject go05 = Instantiate(CubePerfab);
            go05.transform.parent = this.transform;
            go05.transform.localPosition = new Vector3(0, CubePosY, 0);
            go05.transform.localScale = CubeLocalScale;
            go05.GetComponent<Renderer>().material.color = new Color(r / 255, (g / 255), (b / 255), (a / 255));
            CubePosY -= DelePerTime;
        }
        #endregion

        #region B 由大到小
        for (int n = 0; n < 5; n++)
        {
            // b goes 204, 153, 102, 51, 0.
            b = 255 - 51 * (n + 1);
            GameObject go06 = Instantiate(CubePerfab);
            go06.transform.parent = this.transform;
            go06.transform.localPosition = new Vector3(0, CubePosY, 0);
            go06.transform.localScale = CubeLocalScale;
            go06.GetComponent<Renderer>().material.color = new Color(r / 255, (g / 255), (b / 255), (a / 255));
            CubePosY -= DelePerTime;
        }
        #endregion
    }
    //用来让这个独立的小方块失效
    public void AwakeState()
    {
        // IsCanMove is cleared so FixedUpdate will not move the object again if it is reactivated.
        IsCanMove = false;
        gameObject.SetActive(false);
        transform.localPosition = MoveStartPos;
    }

    public void OnDestroy()
    {
        foreach (Transform item in this.transform)
        {
            // Reading Renderer.material gives each child its own material instance, which is not
            // freed with the object, so each one is destroyed here.
            DestroyImmediate(item.GetComponent<Renderer>().material);
        }
    }


}
