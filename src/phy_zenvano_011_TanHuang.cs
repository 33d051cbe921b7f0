/*
 * Each frame, this component keeps a draggable handle (tanHuangDir) and this object in step, and
 * stretches this object and two linked parts as the handle is pulled away from a reference point.
 * It also scales two arrow objects (F0, F3) and their labels in proportion to that pull. Once a
 * ring reaches the middle point, it latches into a finished state, copies values from shadow
 * objects and draws four quadratic Bézier arcs with angle labels. Update runs in free-follow mode
 * while fatherisDir is true, and OnTriggerEnter switches it to attached mode. isCover then latches
 * the finished state, which nothing in this class clears.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_zenvano_011_TanHuang : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    public Vector3 ResetPos;
    /// <summary>
    /// Shared scratch buffer for Subline: each arc block fills all three points before calling
    /// Subline, so they must be set in that order.
    /// </summary>
    Vector3[] controlPoints = new Vector3[3];
    /// <summary>
    /// Assigned in Start; the isCover branch of Update reaches F0, F3 and their labels through this
    /// static reference rather than through this.
    /// </summary>
    public static phy_zenvano_011_TanHuang instance;

    public Transform tanHuangDir, tanHuangL;
    public Transform F0, F3, F0Fixed, F3Fixed;
    public Transform F1AngleDotNear, F2AngleDotNear;
    public Transform F1VirtualLine10, F2VirtualLine10;
    public Transform F3End;
    public Transform F1Text, F13Text, F2Text, F23Text, TextTra;
    public Transform BlackDot;
    public Transform F0NText, F3NText;

    /// <summary>
    /// Only the x and y of two world positions are kept, so the closeness check ignores any z
    /// difference.
    /// </summary>
    public Vector2 torus, middle;
    public Quaternion ResetRotaion;
    /// <summary>
    /// Start overwrites both inspector values: topTorusOffset is the snap radius for the ring, and
    /// the other is subtracted so that distance reads zero at the rest gap.
    /// </summary>
    public float topTorusOffset = 0.0015f, tanHuangDirToTopLineTraOffset = 0.1447001f;
    public float distance = 0;
    /// <summary>
    /// fatherisDir is true until the named trigger is entered. isCover becomes true once, when the
    /// ring comes within topTorusOffset of the middle.
    /// </summary>
    public bool fatherisDir = true;
    public bool isCover = false;


    //射线渲染
    public LineRenderer F1LineRenderer;
    public LineRenderer F13LineRenderer;
    public LineRenderer F2LineRenderer;
    public LineRenderer F23LineRenderer;
    /// <summary>
    /// Subline writes LineSize + 1 = 21 positions, indices 0 to 20, so each LineRenderer passed in
    /// needs at least 21 positions.
    /// </summary>
    private int LineSize = 20;
    void Start()
    {
        // Resets both mode flags and the offsets, then records the starting world pose.
        fatherisDir = true;
        instance = this;
        tanHuangDirToTopLineTraOffset = 0.1447001f;
        //初始化旋转位置
        ResetPos = transform.position;
        ResetRotaion = transform.rotation;
        topTorusOffset = 0.0015f;
        isCover = false;
    }

    void Update()
    {
        // Free-follow mode; both branches return, so none of the stretch, arrow or label logic
        // runs until OnTriggerEnter clears fatherisDir.
        if (fatherisDir)
        {
            // While the handle is on layer 8 and mouseState is 1, it is kept from sinking below y
            // 0.02 by snapping it to y 0.025 with a fixed rotation.
            if (tanHuangDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                var tanHuangDirPos = tanHuangDir.position;
                if (tanHuangDirPos.y < 0.02f)
                {
                    tanHuangDir.rotation = Quaternion.Euler(0f, -90f, 90f);
                    tanHuangDir.position = new Vector3(tanHuangDir.position.x, 0.025f, tanHuangDir.position.z);
                }
                return;
            }
            if (Lab3D.mouseState == 0)
            {
                // The handle takes this object's world pose before localPosition is zeroed, so it
                // lands on the pre-reset pose, and the next frame copies the reset pose.
                tanHuangDir.position = base.transform.position;
                tanHuangDir.rotation = base.transform.rotation;
                transform.localPosition = Vector3.zero;
            }
            return;
        }

        if (isCover)
        {
            // After latching, the handle is kept on layer 0 every frame, so the layer-8 drag
            // branch below cannot run again.
            tanHuangDir.gameObject.layer = 0;
        }
        // Re-aimed every frame: TopLineTra points at a spot one unit behind F0Shadow, and this
        // object faces topTorus.
        phy_zenvano_011.instance.TopLineTra.LookAt(phy_zenvano_011.instance.F0Shadow.position - phy_zenvano_011.instance.F0Shadow.forward, Vector3.forward);
        transform.LookAt(phy_zenvano_011.instance.topTorus.position, Vector3.back);

        if (Lab3D.mouseState == 0 && !isCover)
        {
            // Released while not latched: the handle snaps back, the parts return to their rest
            // offsets, and the arrows hide. Setting distance to 0 also makes the friction check
            // below hide the labels.
            tanHuangDir.position = base.transform.position;
            tanHuangDir.rotation = base.transform.rotation;

            //还原方向针下层架
            base.transform.localPosition = new Vector3(0, -0.1115f, 0);
            //还原方向支架
            tanHuangL.localPosition = new Vector3(0f, 0, 0.025f);
            phy_zenvano_011.instance.tanHuangBoard.localPosition = new Vector3(phy_zenvano_011.instance.tanHuangBoard.localPosition.x, phy_zenvano_011.instance.tanHuangBoard.localPosition.y, -0.025f);

            F0.gameObject.SetActive(false);
            F3.gameObject.SetActive(false);
            F0Fixed.gameObject.SetActive(false);
            F3Fixed.gameObject.SetActive(false);
            BlackDot.gameObject.SetActive(false);
            F0NText.gameObject.SetActive(false);
            F3NText.gameObject.SetActive(false);
            phy_zenvano_011.instance.F1VirtualLine.gameObject.SetActive(false);
            phy_zenvano_011.instance.F2VirtualLine.gameObject.SetActive(false);

            distance = 0f;
            torus = Vector2.zero;
            middle = Vector2.zero;
        }
        else if (tanHuangDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            //计算距离差
            distance = (tanHuangDir.position - phy_zenvano_011.instance.TopLineTra.position).magnitude - tanHuangDirToTopLineTraOffset;

            var tanHuangDirPos = tanHuangDir.position;
            // Below TopMove's height the pull falls into three bands: negative, 0 to 0.0905 (the
            // stretch range), and beyond it.
            if (tanHuangDirPos.y < phy_zenvano_011.instance.TopMove.position.y)
            {
                if (distance < 0f)
                {
                    // Pushing in past rest ends the drag: the part resets, the handle leaves layer
                    // 8 and ShowLine.UseObj is cleared.
                    base.transform.localPosition = new Vector3(0, -0.1115f, 0);
                    tanHuangDir.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
                else if (distance <= 0.0905f)
                {
                    // Each part moves by exactly distance. At 0.05: this object's y becomes
                    // -0.1615, tanHuangL's z becomes 0.075 and tanHuangBoard's z becomes -0.075.
                    base.transform.localPosition = new Vector3(0, -0.1115f - distance, 0);
                    tanHuangL.localPosition = new Vector3(tanHuangL.localPosition.x, tanHuangL.localPosition.y, 0.025f + distance);
                    phy_zenvano_011.instance.tanHuangBoard.localPosition = new Vector3(phy_zenvano_011.instance.tanHuangBoard.localPosition.x, phy_zenvano_011.instance.tanHuangBoard.localPosition.y, -0.025f - distance);
                }
                else if (distance > 0.0905f)
                {
                    // -0.202 equals -0.1115 - 0.0905, the full stretch. tanHuangL and
                    // tanHuangBoard keep whatever values they last had.
                    transform.localPosition = new Vector3(0, -0.202f, 0);
                }
            }
            else if (tanHuangDir.position.y >= phy_zenvano_011.instance.TopMove.position.y)
            {
                //阈值判断不能超出上边界
                base.transform.localPosition = new Vector3(0, -0.1115f, 0);
                // At or above TopMove's height all three parts return to rest, but distance keeps
                // its computed value, so the arrow blocks below still react to it.
                tanHuangL.localPosition = new Vector3(0, 0, 0.025f);
                phy_zenvano_011.instance.tanHuangBoard.localPosition = new Vector3(phy_zenvano_011.instance.tanHuangBoard.localPosition.x, phy_zenvano_011.instance.tanHuangBoard.localPosition.y, -0.025f);
            }

            // The arrow display follows the same three bands as the positioning above.
            if (distance <= 0f)
            {
                F0.gameObject.SetActive(false);
                F3.gameObject.SetActive(false);
                F0Fixed.gameObject.SetActive(false);
                F3Fixed.gameObject.SetActive(false);
                F0NText.gameObject.SetActive(false);
                F3NText.gameObject.SetActive(false);
                BlackDot.gameObject.SetActive(false);
            }
            else if (distance <= 0.0905f)
            {
                BlackDot.gameObject.SetActive(true);
                F0.gameObject.SetActive(true);
                F3.gameObject.SetActive(true);
                F0Fixed.gameObject.SetActive(true);
                F3Fixed.gameObject.SetActive(true);
                F0NText.gameObject.SetActive(true);
                F3NText.gameObject.SetActive(true);

                // Length maps linearly from 0 to 6.5 over the stretch range. At distance 0.04525
                // the z scale is 3.25, and the label value is 2.5.
                F0.localScale = new Vector3(F0.localScale.x, F0.localScale.y, distance / 0.0905f * 6.5f);
                F3.localScale = new Vector3(F3.localScale.x, F3.localScale.y, distance / 0.0905f * 6.5f);

                // The Fixed marker sits at the arrow tip, 0.143/1.3 = 0.11 world units per unit of
                // z scale along forward. At the full 6.5 that is 0.715. Its child 1 is scaled to
                // the same length.
                F0Fixed.position = F0.position + F0.forward.normalized * 0.143f * F0.localScale.z / 1.3f;
                F0Fixed.GetChild(1).localScale = new Vector3(F0Fixed.GetChild(1).localScale.x, F0Fixed.GetChild(1).localScale.y, F0.localScale.z);
                F0Fixed.LookAt(F0Fixed.position + F0.forward, Vector3.forward);
                F0NText.position = F0Fixed.position + F0Fixed.right.normalized * phy_zenvano_011.instance.textOffset;
                // The value is distance / 0.0905 * 5, so 0 to 5 across the stretch range,
                // formatted with no rounding.
                F0NText.GetChild(0).GetComponent<TextMesh>().text = string.Format(@"磁偶极矩：{0}", distance / 0.0905f * 5f);

                F3Fixed.position = F3.position + F3.forward.normalized * 0.143f * F3.localScale.z / 1.3f;
                F3Fixed.GetChild(1).localScale = new Vector3(F3Fixed.GetChild(1).localScale.x, F3Fixed.GetChild(1).localScale.y, F3.localScale.z);
                F3Fixed.LookAt(F3Fixed.position + F3.forward, Vector3.forward);
                F3NText.position = F3Fixed.position + F3Fixed.right.normalized * phy_zenvano_011.instance.textOffset;
                F3NText.GetChild(0).GetComponent<TextMesh>().text = string.Format(@"磁偶极矩：{0}", distance / 0.0905f * 5f);
            }
            else if (distance > 0.0905f)
            {
                F0.gameObject.SetActive(true);
                F3.gameObject.SetActive(true);
                F0Fixed.gameObject.SetActive(true);
                F3Fixed.gameObject.SetActive(true);
                BlackDot.gameObject.SetActive(true);
                F0NText.gameObject.SetActive(true);
                // Past the stretch range the labels are blanked and both arrows are fixed at the
                // full length of 6.5.
                F0NText.GetChild(0).GetComponent<TextMesh>().text = "";
                F3NText.gameObject.SetActive(true);
                F3NText.GetChild(0).GetComponent<TextMesh>().text = "";
                F0.localScale = new Vector3(F0.localScale.x, F0.localScale.y, 6.5f);
                F3.localScale = new Vector3(F3.localScale.x, F3.localScale.y, 6.5f);
            }

            // The latch compares topTorus and TopMove in the x-y plane only.
            torus = new Vector2(phy_zenvano_011.instance.topTorus.position.x, phy_zenvano_011.instance.topTorus.position.y);
            middle = new Vector2(phy_zenvano_011.instance.TopMove.position.x, phy_zenvano_011.instance.TopMove.position.y);
            //距离中点的距离
            var offset = torus - middle;
            // The !isCover guard makes this block run once. Everything set here stays as-is
            // afterwards except what the latched branches above and below refresh.
            if (offset.magnitude <= topTorusOffset && !isCover)
            {
                isCover = true;
                phy_zenvano_011.instance.BuZhouYi();
                phy_zenvano_011.instance.TiShiSuccess();

                phy_zenvano_011.instance.F0VirtualLine.gameObject.SetActive(false);
                BlackDot.gameObject.SetActive(false);
                tanHuangDir.gameObject.layer = 0;
                // The board depth scales with coverFAll. For example, coverFAll 2 gives -0.025 -
                // 0.0362 = -0.0612.
                phy_zenvano_011.instance.tanHuangBoard.localPosition = new Vector3(phy_zenvano_011.instance.tanHuangBoard.localPosition.x, phy_zenvano_011.instance.tanHuangBoard.localPosition.y, -0.025f - 0.018099999f * phy_zenvano_011.instance.coverFAll);
                phy_zenvano_011.instance.F0Shadow.gameObject.SetActive(false);
                phy_zenvano_011.instance.F0ShadowFixed.gameObject.SetActive(false);
                phy_zenvano_011.instance.F0ShadowNText.gameObject.SetActive(false);

                // Both arrows take the shadow arrow's length, and F3 is aimed along the vector sum
                // of F1 and F2, each weighted by its z scale.
                F0.localScale = new Vector3(F0.localScale.x, F0.localScale.y, phy_zenvano_011.instance.F0Shadow.localScale.z);
                F3.localScale = new Vector3(F3.localScale.x, F3.localScale.y, phy_zenvano_011.instance.F0Shadow.localScale.z);
                F3.LookAt(F3.position + phy_zenvano_011.instance.F1.forward.normalized * phy_zenvano_011.instance.F1.localScale.z + phy_zenvano_011.instance.F2.forward.normalized * phy_zenvano_011.instance.F2.localScale.z, Vector3.forward);

                F0Fixed.position = F0.position + F0.forward.normalized * 0.143f * F0.localScale.z / 1.3f;
                F0Fixed.GetChild(1).localScale = new Vector3(F0Fixed.GetChild(1).localScale.x, F0Fixed.GetChild(1).localScale.y, F0.localScale.z);
                F0Fixed.LookAt(F0Fixed.position + F0.forward, Vector3.forward);
                // The label is pushed sideways by textOffset only when tanHuangF is below 1.9.
                // Otherwise it sits on the arrow tip.
                if (phy_zenvano_011.instance.tanHuangF < 1.9f)
                {
                    F0NText.position = F0Fixed.position + F0Fixed.right.normalized * phy_zenvano_011.instance.textOffset;
                }
                else
                {
                    F0NText.position = F0Fixed.position;
                }
                // Both labels show the shadow label's text verbatim instead of a value computed
                // here.
                F0NText.GetChild(0).GetComponent<TextMesh>().text = phy_zenvano_011.instance.F0ShadowNText.GetChild(0).GetComponent<TextMesh>().text;

                F3Fixed.position = F3.position + F3.forward.normalized * 0.143f * F3.localScale.z / 1.3f;
                F3Fixed.GetChild(1).localScale = new Vector3(F3Fixed.GetChild(1).localScale.x, F3Fixed.GetChild(1).localScale.y, F3.localScale.z);
                F3Fixed.LookAt(F3Fixed.position + F3.forward, Vector3.forward);
                if (phy_zenvano_011.instance.tanHuangF < 1.9f)
                {
                    F3NText.position = F3Fixed.position + F3Fixed.right.normalized * phy_zenvano_011.instance.textOffset;
                }
                else
                {
                    F3NText.position = F3Fixed.position;
                }
                F3NText.GetChild(0).GetComponent<TextMesh>().text = phy_zenvano_011.instance.F0ShadowNText.GetChild(0).GetComponent<TextMesh>().text;

                //射线显示
                if (phy_zenvano_011.instance.F1.localScale.z > 0f && phy_zenvano_011.instance.F2.localScale.z > 0f)
                {
                    // The guide lines and angle arcs appear only when both F1 and F2 have positive
                    // length.
                    phy_zenvano_011.instance.F1VirtualLine.gameObject.SetActive(true);
                    phy_zenvano_011.instance.F2VirtualLine.gameObject.SetActive(true);
                    // Each guide direction aims at the other force's tip and adopts its line as a
                    // child. It is then advanced along its own forward by the other force's
                    // length, using the same 0.143/1.3 factor as the arrow tips.
                    phy_zenvano_011.instance.F1VirtualLineDir.LookAt(phy_zenvano_011.instance.F2.position + phy_zenvano_011.instance.F2.forward, Vector3.forward);
                    phy_zenvano_011.instance.F2VirtualLineDir.LookAt(phy_zenvano_011.instance.F1.position + phy_zenvano_011.instance.F1.forward, Vector3.forward);
                    phy_zenvano_011.instance.F1VirtualLine.SetParent(phy_zenvano_011.instance.F1VirtualLineDir);
                    phy_zenvano_011.instance.F2VirtualLine.SetParent(phy_zenvano_011.instance.F2VirtualLineDir);
                    phy_zenvano_011.instance.F1VirtualLineDir.position = phy_zenvano_011.instance.F1VirtualLineDir.position + phy_zenvano_011.instance.F1VirtualLineDir.forward.normalized * 0.143f * phy_zenvano_011.instance.F2.localScale.z / 1.3f;
                    phy_zenvano_011.instance.F2VirtualLineDir.position = phy_zenvano_011.instance.F2VirtualLineDir.position + phy_zenvano_011.instance.F2VirtualLineDir.forward.normalized * 0.143f * phy_zenvano_011.instance.F1.localScale.z / 1.3f;
                    TextTra.gameObject.SetActive(true);

                    //1.夹角渲染
                    controlPoints[0] = F3.position + F3.forward.normalized * Mathf.Abs(F1AngleDotNear.localPosition.z) * phy_zenvano_011.instance.F1.localScale.z / 1.3f;
                    controlPoints[1] = phy_zenvano_011.instance.F1.position + Vector3.Lerp(phy_zenvano_011.instance.F1.forward, F3.forward, 0.5f).normalized * Mathf.Abs(F1AngleDotNear.localPosition.z) * phy_zenvano_011.instance.F1.localScale.z;
                    F1Text.parent.position = controlPoints[1];
                    F1Text.GetComponent<TextMesh>().text = string.Format("方向角度：{0}°", Vector3.Angle(phy_zenvano_011.instance.F1.forward, F3.forward));
                    controlPoints[2] = F1AngleDotNear.position;
                    Subline(F1LineRenderer);

                    //2.反向射线渲染
                    controlPoints[0] = F3End.position - F3.forward.normalized * 0.015f * phy_zenvano_011.instance.F2.localScale.z;
                    controlPoints[1] = F3End.position + Vector3.Lerp(-phy_zenvano_011.instance.F2.forward, -F3.forward, 0.5f).normalized * 0.02f * phy_zenvano_011.instance.F2.localScale.z;
                    F13Text.parent.position = controlPoints[1];
                    F13Text.GetComponent<TextMesh>().text = string.Format("方向角度：{0}°", Vector3.Angle(-phy_zenvano_011.instance.F2.forward, -F3.forward));
                    controlPoints[2] = F2VirtualLine10.position;
                    Subline(F13LineRenderer);

                    //3.夹角渲染
                    controlPoints[0] = F2AngleDotNear.position;
                    controlPoints[1] = phy_zenvano_011.instance.F2.position + Vector3.Lerp(phy_zenvano_011.instance.F2.forward, F3.forward, 0.5f).normalized * Mathf.Abs(F2AngleDotNear.localPosition.z) * phy_zenvano_011.instance.F2.localScale.z;
                    F2Text.parent.position = controlPoints[1];
                    F2Text.GetComponent<TextMesh>().text = string.Format("方向角度：{0}°", Vector3.Angle(phy_zenvano_011.instance.F2.forward, F3.forward));
                    controlPoints[2] = F3.position + F3.forward.normalized * Mathf.Abs(F2AngleDotNear.localPosition.z) * phy_zenvano_011.instance.F2.localScale.z / 1.3f;
                    Subline(F2LineRenderer);

                    //4.反向射线渲染
                    controlPoints[0] = F1VirtualLine10.position;
                    controlPoints[1] = F3End.position + Vector3.Lerp(-phy_zenvano_011.instance.F1.forward, -F3.forward, 0.5f).normalized * 0.02f * phy_zenvano_011.instance.F1.localScale.z;
                    F23Text.parent.position = controlPoints[1];
                    F23Text.GetComponent<TextMesh>().text = string.Format("方向角度：{0}°", Vector3.Angle(-phy_zenvano_011.instance.F1.forward, -F3.forward));
                    controlPoints[2] = F3End.position - F3.forward.normalized * 0.015f * phy_zenvano_011.instance.F1.localScale.z;
                    Subline(F23LineRenderer);
                }
                // Runs only on the latching frame.
                phy_zenvano_011.instance.isLockMove = false;
            }
        }

        // Runs after the blocks above each frame, so it overrides their label visibility. Labels
        // show only when isShowFriction is set and distance is positive.
        if (phy_zenvano_011.instance.isShowFriction && distance > 0f)
        {
            F0NText.gameObject.SetActive(true);
            F3NText.gameObject.SetActive(true);
        }
        else
        {
            F0NText.gameObject.SetActive(false);
            F3NText.gameObject.SetActive(false);
        }

        // The angle labels need the angle toggle, the latched state and both forces having nonzero
        // length.
        if (phy_zenvano_011.instance.isShowAngle && isCover && phy_zenvano_011.instance.F1.localScale.z > 0f && phy_zenvano_011.instance.F2.localScale.z > 0f)
        {
            TextTra.gameObject.SetActive(true);
        }
        else
        {
            TextTra.gameObject.SetActive(false);
        }

        if (isCover)
        {
            //遮罩情况
            if (phy_zenvano_011.instance.cameraMain.position.z < 0f)
            {
                phy_zenvano_011.instance.arrowTra.gameObject.SetActive(true);
                if (phy_zenvano_011.instance.isShowFriction)
                {
                    F0NText.gameObject.SetActive(true);
                    F3NText.gameObject.SetActive(true);
                }
                else
                {
                    F0NText.gameObject.SetActive(false);
                    F3NText.gameObject.SetActive(false);
                }

                if (phy_zenvano_011.instance.isShowAngle && phy_zenvano_011.instance.F1.localScale.z > 0f && phy_zenvano_011.instance.F2.localScale.z > 0f)
                {
                    TextTra.gameObject.SetActive(true);
                }
                else
                {
                    TextTra.gameObject.SetActive(false);
                }

                // Re-enabled every frame because the earlier release and band branches may have
                // hidden them.
                instance.F0Fixed.gameObject.SetActive(true);
                instance.F3Fixed.gameObject.SetActive(true);
                instance.F0.gameObject.SetActive(true);
                instance.F3.gameObject.SetActive(true);
            }
            else
            {
                phy_zenvano_011.instance.arrowTra.gameObject.SetActive(false);
                instance.F0NText.gameObject.SetActive(false);
                instance.F3NText.gameObject.SetActive(false);
                instance.F0Fixed.gameObject.SetActive(false);
                instance.F3Fixed.gameObject.SetActive(false);
                instance.F0.gameObject.SetActive(false);
                instance.F3.gameObject.SetActive(false);
                instance.TextTra.gameObject.SetActive(false);
            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        // Only the collider with this exact name triggers attachment. The check compares the
        // GameObject name string.
        if(other.gameObject.name == "稀释镜区")
        {
            // The object is aimed at topTorus, then parented to it at local y -0.0875, so it moves
            // with the ring from then on.
            transform.LookAt(phy_zenvano_011.instance.topTorus.position, Vector3.back);
            transform.SetParent(phy_zenvano_011.instance.topTorus);
            tanHuangDir.gameObject.layer = 0;
            transform.localPosition = new Vector3(0, -0.0875f, 0);

            // Clearing fatherisDir moves Update out of free-follow mode, and clearing
            // ShowLine.UseObj ends the drag.
            fatherisDir = false;
            ShowLine.UseObj = null;

            // Ensures at least 17° between F2 and F3 by tilting RightMove's x angle by the
            // shortfall. At 12° it subtracts 5°. The stored point lies 0.15 along RightMove's
            // forward.
            if (Vector3.Angle(phy_zenvano_011.instance.F2.forward, F3.forward) < 17f)
            {
                phy_zenvano_011.instance.RightMove.localEulerAngles = new Vector3(phy_zenvano_011.instance.RightMove.localEulerAngles.x - (17f - Vector3.Angle(phy_zenvano_011.instance.F2.forward, F3.forward)), phy_zenvano_011.instance.RightMove.localEulerAngles.y, phy_zenvano_011.instance.RightMove.localEulerAngles.z);
                phy_zenvano_011.instance.RightMoveDirOldPos = phy_zenvano_011.instance.RightMove.position + phy_zenvano_011.instance.RightMove.transform.forward * 0.15f;
            }
            // The same 17° minimum is applied to F1 via LeftMove, independently of the check on
            // the right.
            if (Vector3.Angle(phy_zenvano_011.instance.F1.forward, F3.forward) < 17f)
            {
                phy_zenvano_011.instance.LeftMove.localEulerAngles = new Vector3(phy_zenvano_011.instance.LeftMove.localEulerAngles.x - (17f - Vector3.Angle(phy_zenvano_011.instance.F1.forward, F3.forward)), phy_zenvano_011.instance.LeftMove.localEulerAngles.y, phy_zenvano_011.instance.LeftMove.localEulerAngles.z);
                phy_zenvano_011.instance.LeftMoveDirOldPos = phy_zenvano_011.instance.LeftMove.position + phy_zenvano_011.instance.LeftMove.transform.forward * 0.15f;
            }
        }
    }

    /// <summary>
    /// 射线显示
    /// </summary>
    /// <param name="l"></param>
    void Subline(LineRenderer l)
    {
        // Samples t from 0 to 1 in 20 equal steps. At i = 10, t = 0.5. Because m stays 0, all
        // three controlPoints are used for every sample.
        for (int i = 0; i <= LineSize; i++)
        {
            //获取控制点
            float t = (float)i / LineSize;
            int m = 0;

            //计算
            var point = CalculateQuadraticBezierPoint(t, controlPoints[m], controlPoints[m + 1], controlPoints[m + 2]);
            l.SetPosition(i, point);

        }
    }
    //射线计算
    Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // B(t) = (1-t)^2 p0 + 2(1-t)t p1 + t^2 p2. At t = 0.5 this gives 0.25 p0 + 0.5 p1 + 0.25
        // p2, so the curve starts at p0 and ends at p2 but does not pass through p1, where the
        // labels are placed.
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
        Vector3 p;
        p = uu * p0;
        p += 2 * u * t * p1;
        p += tt * p2;
        return p;
    }
}
