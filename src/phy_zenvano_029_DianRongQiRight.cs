/*
 * Drives a movable right-hand plate in a physics lab scene: it shows a charge marker when charged,
 * lets held buttons slide it along z and tilt it, and keeps its x drag limits in TCControler in
 * step with the left plate, a dielectric and a touch point. Each frame Update applies the tilt,
 * switches gravity off while dragged, picks the allowed tilt from the x gap to the left plate, and
 * sets tc.min.x from the current tilt, so a larger tilt forces a wider gap. The pointer handlers
 * only set flags that Update reads, so holding a button keeps moving or turning. Trigger events
 * set doesJieChu, which with qiDianJi.dianHe and line1's state decides whether DaiDian runs, and
 * StartStep2 on phy_zenvano_029.instance is called once the gap is at most 0.19 during step1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class phy_zenvano_029_DianRongQiRight : MonoBehaviour
{
    /// <summary>
    /// True while dianHe is shown; set only by DaiDian and cleared only by QuDian.
    /// </summary>
    public bool doesDaiDian;
    /// <summary>
    /// Set by OnTriggerEnter when the named cube is inside the height band, cleared by
    /// OnTriggerExit.
    /// </summary>
    public bool doesJieChu;

    public Transform dianHe; //电荷

    public Transform zuoChuDian;

    private bool isUp;
    private bool isDown;
    private bool isLeft;
    private bool isRight;

    public Text showText;
    public Text vrShowText;

    public Transform rotate;
    public float rotateSpeed;
    /// <summary>
    /// Current tilt in degrees about the local z axis of rotate; RotateBanZi clamps it to plus or
    /// minus maxDeg.
    /// </summary>
    public float deg;
    /// <summary>
    /// Recomputed every frame in Update from the x gap to the left plate.
    /// </summary>
    public float maxDeg;
    public float moveSpeed;
    public float maxLength;

    private bool isMoving;

    public phy_zenvano_029_QiDianJi qiDianJi;
    public phy_zenvano_029_DianRongQiLeft dianRongQiLeft;
    public phy_zenvano_029_JingDianQi jingDianQi;
    public phy_zenvano_029_DianJieZhi dianJieZhi;
    public phy_zenvano_029_LineMgr1 line1;
    public Transform leftDianCha;

    private TCControler tc;

    //物理
    private Rigidbody rb;

    /// <summary>
    /// max holds the upper x limit last computed for tc; min is only zeroed in Start.
    /// </summary>
    private float min;
    private float max;
    void Start()
    {
        dianHe.gameObject.SetActive(false);
        showText.gameObject.SetActive(false);
        vrShowText.gameObject.SetActive(false);

        tc = GetComponent<TCControler>();
        doesDaiDian = false;
        doesJieChu = false;

        isRight = isLeft = isDown = isUp = false;

        isMoving = false;

        rb = GetComponent<Rigidbody>();

        deg = 0;
        min = 0;
        max = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Applied every frame, so a value written into the public deg field also takes effect.
        rotate.localEulerAngles = new Vector3(0, 0, deg);

        // Mouse state 1 with the object on layer 8 counts as dragging; gravity stays off until
        // release, when the layer returns to 0 and ShowLine.UseObj is cleared.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
        {
            if (!isMoving)
            {
                isMoving = true;
                rb.useGravity = false;
            }
        }
        else
        {
            if (isMoving)
            {
                isMoving = false;
                gameObject.layer = 0;
                ShowLine.UseObj = null;
                rb.useGravity = true;
            }
            else if (!rb.useGravity)
            {
                rb.useGravity = true;
            }
        }

        if (isUp)
        {
            MoveBanZi(1);
        }
        else if (isDown)
        {
            MoveBanZi(-1);
        }

        if (isLeft)
        {
            RotateBanZi(-1);
        }
        else if (isRight)
        {
            RotateBanZi(1);
        }

        // Gap bands set the allowed tilt, e.g. a = 0.07 gives maxDeg 15. At a = 0 no branch
        // matches and maxDeg keeps its previous value.
        float a = Mathf.Abs(transform.position.x - dianRongQiLeft.transform.position.x);
        if (a > 0 && a <= 0.05f)
        {
            maxDeg = 0;
        }
        else if (a > 0.05f && a <= 0.063f)
        {
            maxDeg = 7.5f;
        }
        else if (a > 0.063f && a <= 0.083f)
        {
            maxDeg = 15f;
        }
        else if (a > 0.083f && a <= 0.094f)
        {
            maxDeg = 22.5f;
        }
        else if (a > 0.094f)
        {
            maxDeg = 30;
        }

        // When flat, the left limit is the dielectric x + 0.01 if the dielectric is between the
        // plates, else the left plate x + 0.036, and never below -0.3.
        if (deg == 0)
        {
            if (dianJieZhi.isBetween)
            {
                SetTC(Mathf.Max(dianJieZhi.transform.position.x + 0.01f, -0.3f));
            }
            else
            {
                SetTC(Mathf.Max(dianRongQiLeft.transform.position.x + 0.036f, -0.3f));
            }
        }
        else
        {
            // These bands mirror the gap table above: a tilt of 10 degrees sets min to g + 0.063,
            // the same gap at which a 15 degree tilt is allowed, so the plate cannot be pushed
            // closer than its tilt permits.
            float f = Mathf.Abs(deg);
            float g = dianRongQiLeft.transform.position.x;
            if (f > 0 && f <= 7.5f)
            {
                SetTC(g + 0.05f);
            }
            else if (f > 7.5f && f <= 15f)
            {
                SetTC(g + 0.063f);
            }
            else if (f > 15f && f <= 22.5f)
            {
                SetTC(g + 0.083f);
            }
            else if (f > 22.5f && f <= 30f)
            {
                SetTC(g + 0.094f);
            }
        }

        var pos1 = zuoChuDian.position;
        // The right limit is the smallest of the touch point x - 0.0052, leftDianCha x - 0.005 and
        // 0.5. It is only pushed to tc when it moves by more than 0.01, which keeps Refresh from
        // running every frame.
        max = Mathf.Min(pos1.x - 0.0052f, leftDianCha.position.x - 0.005f);
        max = Mathf.Min(max, 0.5f);
        if (Mathf.Abs(tc.max.x - max) > 0.01f)
        {
            tc.max.x = max;
            tc.Refresh();
        }

        // If the plate ends up past the touch point, it is stepped back 0.0052 per frame until it
        // is not.
        if (transform.position.x > zuoChuDian.position.x)
        {
            var pos = transform.position;
            pos.x -= 0.0052f;
            transform.position = pos;
        }

        // Charges only when uncharged, touching, and qiDianJi.dianHe is set. If line1 is in the
        // down state, the scene prompt is shown instead and no charge is given.
        if (!doesDaiDian && qiDianJi.dianHe && doesJieChu)
        {
            if (line1.state == phy_zenvano_029_LineMgr1.State.down)
            {
                phy_zenvano_029.TiShiDuanKaiLianJie();
            }
            else
            {
                DaiDian();
                if (phy_zenvano_029.instance.step == phy_zenvano_029.Step.step1 && a <= 0.19f)
                {
                    phy_zenvano_029.instance.StartStep2();
                }
                if (phy_zenvano_029.instance.step == phy_zenvano_029.Step.step2)
                {
                    jingDianQi.CheckState();
                }
            }
        }

        if (phy_zenvano_029.instance.step == phy_zenvano_029.Step.step1)
        {
            if (a <= 0.19f)
            {
                phy_zenvano_029.instance.StartStep2();
            }
        }
    }

    void FixedUpdate()
    {
        // Velocity is zeroed every physics step, so gravity and collisions never build up speed;
        // the plate only moves through the transform changes above.
        rb.velocity = Vector3.zero;
    }

    public void DaiDian()
    {
        doesDaiDian = true;
        dianHe.gameObject.SetActive(true);
    }

    public void QuDian()
    {
        doesDaiDian = false;
        dianHe.gameObject.SetActive(false);
    }

    /// <summary>
    /// Discharges only if currently charged.
    /// </summary>
    public void ChuMo()
    {
        if(doesDaiDian)
        {
            QuDian();
        }
    }


    #region 按钮方法
    /// <summary>
    /// 鼠标移入
    /// </summary>
    /// <param name="index"></param>
    public void PointerEnter(int index)
    {
        // Index picks the language key and label position; an index outside 0 to 4 leaves the
        // empty string but still shows both labels.
        string showString = string.Empty;
        switch (index)
        {
            case 0:
                showString = Lab3D.languagesDic["li_4"];
                showText.transform.localPosition = new Vector3(-86.6f, 0f, 0f);
                vrShowText.transform.localPosition = new Vector3(-86.6f, 0f, 0f);
                break;
            case 1:
                showString = Lab3D.languagesDic["li_1"];

                showText.transform.localPosition = new Vector3(-56f, 30f, 0f);
                vrShowText.transform.localPosition = new Vector3(-56f, 30f, 0f);
                break;
            case 2:
                showString = Lab3D.languagesDic["li_2"];
                showText.transform.localPosition = new Vector3(-56f, -30f, 0f);
                vrShowText.transform.localPosition = new Vector3(-56f, -30f, 0f);
                break;
            case 3:
                showString = Lab3D.languagesDic["li_3"];
                showText.transform.localPosition = new Vector3(-86.6f, 0f, 0f);
                vrShowText.transform.localPosition = new Vector3(-86.6f, 0f, 0f);
                break;
            case 4:
                showString = Lab3D.languagesDic["li_5"];

                showText.transform.localPosition = new Vector3(-86.6f, 0f, 0f);
                vrShowText.transform.localPosition = new Vector3(-86.6f, 0f, 0f);
                break;
        }
        showText.gameObject.SetActive(true);
        showText.text = showString;
        vrShowText.gameObject.SetActive(true);
        vrShowText.text = showString;
        
    }

    /// <summary>
    /// 鼠标移出
    /// </summary>
    /// <param name="index"></param>
    public void PointerExit(int index)
    {
        showText.gameObject.SetActive(false);
        vrShowText.gameObject.SetActive(false);
    }

    /// <summary>
    /// 鼠标按下
    /// </summary>
    /// <param name="index"></param>

    public void PointerDown(int index)
    {
        // Index 0 resets at once; 1 to 4 set flags that stay on until PointerUp, and Update gives
        // up priority over down and left priority over right.
        switch (index)
        {
            case 0:
                ResetBanZi();
                break;
            case 1:
                isUp = true;
                break;
            case 2:
                isDown = true;
                break;
            case 3:
                isLeft = true;
                break;
            case 4:
                isRight = true;
                break;
        }
    }

    /// <summary>
    /// 鼠标抬起
    /// </summary>
    /// <param name="index"></param>
    public void PointerUp(int index)
    {
        switch (index)
        {
            case 0:
                break;
            case 1:
                isUp = false;
                break;
            case 2:
                isDown = false;
                break;
            case 3:
                isLeft = false;
                break;
            case 4:
                isRight = false;
                break;
        }
    }
    #endregion

    private void RotateBanZi(int index)
    {
        // Scaled by frame time, e.g. rotateSpeed 30 at 0.02 s per frame adds 0.6 degrees per
        // frame.
        deg += rotateSpeed * Time.deltaTime * index;
        deg = Mathf.Clamp(deg, -maxDeg, maxDeg);

        rotate.localEulerAngles = new Vector3(0, 0, deg);
    }

    private void ResetBanZi()
    {
        // Clears the tilt and sets world z back to 0; x and y are kept.
        deg = 0;

        rotate.localEulerAngles = new Vector3(0, 0, deg);

        Vector3 v = base.transform.position;

        v.z = 0;

        base.transform.position = v;
    }

    private void MoveBanZi(int index)
    {
        Vector3 pos = base.transform.position;

        // Slides along world z, kept within plus or minus maxLength.
        pos.z += moveSpeed * Time.deltaTime * index;
        pos.z = Mathf.Clamp(pos.z, -maxLength, maxLength);

        base.transform.position = pos;
    }

    private void SetTC(float value)
    {
        // Changes of 0.001 or less are ignored, so tc.Refresh runs only on a real change.
        if (Mathf.Abs(tc.min.x - value) > 0.001f)
        {
            tc.min.x = value;
            tc.Refresh();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // The name must match exactly, and only a world y between 0.1287 and 0.3926 counts as
        // contact.
        if (other.transform.name == "Cube（Clone）")
        {
            float y = other.transform.position.y;
            if (y >= 0.1287f && y <= 0.3926f)
            {
                doesJieChu = true;
            }
        }
        
    }

    private void OnTriggerExit(Collider other)
    {
        // Leaving clears contact whatever the cube's height.
        if(other.transform.name == "Cube（Clone）")
        {
            doesJieChu = false;
        }
    }
}
