/*
 * Attaches a floating name label to each child part of this object and keeps those labels placed,
 * turned, scaled and highlighted every frame. Awake gathers the parts. Start builds two labels per
 * part from the "LabelNew" resource, one under "Canvas" and one under "Canvasforvr". Update moves
 * the labels to numbered anchor points, turns them toward the viewer and reacts to a ray from the
 * mouse or the right VR controller. The static label arrays, partCount and NotShowall are shared
 * state: ShowAll and the ShowAllLabel overloads switch between hover mode, where only the part
 * under the ray shows its labels, and show-all mode, where labels stay visible and only the
 * highlight follows the ray; ShowAll therefore needs Start to have run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PartNameShow : MonoBehaviour
{
    /// <summary>
    /// Picks the facing rule in Update: 0 uses the sign of the part's local z, 1 compares the
    /// anchor's world x with this object's x. Any other value leaves label rotation and VR scale
    /// unset.
    /// </summary>
    public int typeNum;
    //要显示得gameobj
    public List<GameObject> PartNamegme;
    /// <summary>
    /// Uniform scale of the "Canvas" labels, chosen each frame in Update. When none of its cases
    /// match, it keeps the previous frame's value.
    /// </summary>
    float k;
    //个数
    public int PartNum;
    //名字
    public string[] partname;

    /// <summary>
    /// One label per part under "Canvas"; static so ShowAll can reach it. A later instance's Start
    /// replaces the arrays built by an earlier one.
    /// </summary>
    private static GameObject[]PartNameobj;
    /// <summary>
    /// Twin of PartNameobj under "Canvasforvr", shown and hidden together with the entry at the
    /// same index.
    /// </summary>
    private static GameObject[] PartNameobjvr;
    /// <summary>
    /// Screen pixel positions of the anchors, used only while the canvas is Screen Space Overlay.
    /// </summary>
    Vector2[] PartPos_2;
    /// <summary>
    /// World positions of the anchors. An entry keeps its last value, initially zero, in frames
    /// where its anchor is not found.
    /// </summary>
    Vector3[] PartPos_3;
    //位置
    Vector3[] LocalPos;
    /// <summary>
    /// True is hover mode, where labels appear only for the part under the ray. False is show-all
    /// mode. Start sets it to true.
    /// </summary>
    public static bool NotShowall;
    static int partCount;
    public LayerMask targetingLayerMask;
    /// <summary>
    /// Runs before Start, so PartNum is known when Start sizes its arrays. Entries already set on
    /// the list in the inspector stay ahead of the added children.
    /// </summary>
    void Awake()
    {
        // Only direct children are visited, not deeper descendants.
        foreach (Transform t in transform)
        {
            if (t.name.StartsWith("实验装置"))
                continue;
            PartNamegme.Add(t.gameObject);
        }
        PartNum = PartNamegme.Count;
    }
    // Use this for initialization
    void Start()
    {
        // All three objects must exist in the scene, because Start and Update use them without
        // null checks.
        SheXaingJi = GameObject.Find("相机父物体");
        canvas = GameObject.Find("Canvas");
        canvasforvr = GameObject.Find("Canvasforvr");
        NotShowall = true;
        // partCount keeps the count for the static methods, which cannot read the instance field
        // PartNum.
        partCount = PartNum;
        PartNameobj = new GameObject[PartNum];
        PartNameobjvr = new GameObject[PartNum];
        PartPos_2 = new Vector2[PartNum];
        LocalPos = new Vector3[PartNum];
        PartPos_3 = new Vector3[PartNum];
        partname = new string[PartNum];
        // Part names come from the child objects. Raycast hits are later matched against these
        // names, so a collider's object must carry exactly its part's name.
        for (int i = 0; i < PartNum; i++)
        {
            partname[i] = PartNamegme[i].name;
            // Captured once at startup; typeNum 0 uses the sign of z to pick each label's facing.
            LocalPos[i] = PartNamegme[i].transform.localPosition;
        }
        for (int i = 0; i < PartNum; i++)
        {
            // Child 2 of the prefab holds the Text. Children 1 and 3 hold the Images that
            // ChangeColor and HuiFuColor recolour.
            PartNameobj[i] = Instantiate(Resources.Load("LabelNew")) as GameObject;
            PartNameobj[i].transform.SetParent(canvas.transform);
            // The "001" suffix is the name the ShowAllLabel overloads compare against, so callers
            // pass "X001" for a part named "X".
            PartNameobj[i].name = partname[i] + "001";
            // The shown text is looked up in Lab3D.languagesDic by the part's name, so every part
            // name needs an entry there.
            PartNameobj[i].transform.GetChild(2).GetComponent<Text>().text
                = Lab3D.languagesDic[partname[i]];
            // Labels start hidden. The ray test in Update or ShowAll decides when they appear.
            PartNameobj[i].SetActive(false);
        }
        // Builds the same labels for the VR canvas, with a "vr" suffix instead of "001".
        for (int i = 0; i < PartNum; i++)
        {
            PartNameobjvr[i] = Instantiate(Resources.Load("LabelNew")) as GameObject;
            PartNameobjvr[i].transform.SetParent(canvasforvr.transform);
            PartNameobjvr[i].name = partname[i] + "vr";
            PartNameobjvr[i].transform.GetChild(2).GetComponent<Text>().text
                = Lab3D.languagesDic[partname[i]];
            PartNameobjvr[i].SetActive(false);
        }
    }
    private GameObject SheXaingJi;
    private GameObject canvas;
    private GameObject canvasforvr;
    void Update()
    {
        // Anchors are found by index, not by part name. Label i follows the object named "0", "1",
        // … under "实验装置", so the child order must match those numbered anchors.
        for (int i = 0; i < PartNum; i++)
        {
            // GameObject.Find only returns active objects, so an inactive anchor leaves the
            // previous position in place.
            if (GameObject.Find("实验装置/" + i))
            {
                PartPos_3[i] = GameObject.Find("实验装置/" + i).transform.position;
                PartPos_2[i] = Camera.main.WorldToScreenPoint(PartPos_3[i]);
            }
        }
        // Yaw of the camera rig in degrees; Unity reports it in the range 0 to 360.
        float angle = SheXaingJi.transform.eulerAngles.y;

        // The first match wins. Is3D with typeOf3D "猫" or "兔" gives 0.4. "全部显示" gives 0.4. "单个显示"
        // with "人" gives 0.7. For example, "单个显示" with "猫" outside 3D matches nothing, so k is
        // left unchanged.
        if (CameraMain_S.Is3D && (Lab3D.typeOf3D == "猫" || Lab3D.typeOf3D == "兔"))
        {
            k = 0.4f;
        }
        else if (CameraMain_S.NowShowModel == "全部显示")
        {
            k = 0.4f;
        }
        else if (CameraMain_S.NowShowModel == "单个显示" && Lab3D.typeOf3D == "人")
        {
            k = 0.7f;
        }

        // True when the yaw is within 90 degrees of zero, such as 30 or 300. A yaw of 180 gives
        // false, which swaps every 0/180 choice below.
        bool inFront = (angle >= 0 && angle <= 90) || (angle >= 270 && angle <= 360);
        for (int i = 0; i < PartNum; i++)
        {
            // Screen Space Overlay takes positions in screen pixels. Any other render mode places
            // labels in world space, so the two branches differ in both position source and
            // rotation space.
            if (canvas.GetComponent<Canvas>().renderMode == RenderMode.ScreenSpaceOverlay)
            {
                PartNameobj[i].transform.position = PartPos_2[i];
                if (inFront)
                {
                    // With a yaw of 30, a part with local z of -0.2 gets a label turned 180
                    // degrees. Seen from a yaw of 180, the same part gets 0.
                    if (typeNum == 0)
                    {
                        if (LocalPos[i].z < 0)
                        {
                            PartNameobj[i].GetComponent<RectTransform>().eulerAngles = new Vector3(0, 180, 0);
                        }
                        else
                        {
                            PartNameobj[i].GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                    // While viewed from the front, anchors with a smaller world x than this object
                    // get 180 and the rest get 0.
                    if (typeNum == 1)
                    {
                        if (PartPos_3[i].x < transform.position.x)
                        {
                            PartNameobj[i].GetComponent<RectTransform>().eulerAngles = new Vector3(0, 180, 0);
                        }
                        else
                        {
                            PartNameobj[i].GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                }
                else
                {
                    // Same tests as the front case with the 0 and 180 results swapped.
                    if (typeNum == 0)
                    {
                        if (LocalPos[i].z < 0)
                        {
                            PartNameobj[i].GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 0);
                        }
                        else
                        {
                            PartNameobj[i].GetComponent<RectTransform>().eulerAngles = new Vector3(0, 180, 0);
                        }
                    }
                    if (typeNum == 1)
                    {
                        if (PartPos_3[i].x < transform.position.x)
                        {
                            PartNameobj[i].GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 0);
                        }
                        else
                        {
                            PartNameobj[i].GetComponent<RectTransform>().eulerAngles = new Vector3(0, 180, 0);
                        }
                    }
                }
                //回归位置
                PartNameobjvr[i].transform.position = PartPos_3[i];
                // The VR canvas turns only about y, to the headset's yaw, and keeps its own x and
                // z angles.
                if (GameObject.Find("Camera (eye)"))
                {
                    canvasforvr.transform.eulerAngles
                        = new Vector3(canvasforvr.transform.eulerAngles.x, GameObject.Find("Camera (eye)").transform.eulerAngles.y, canvasforvr.transform.eulerAngles.z);
                }
            }
            else
            {
                //回归位置
                PartNameobj[i].transform.position = PartPos_3[i];
                // In world-space mode both labels sit directly on the anchor.
                PartNameobjvr[i].transform.position = PartPos_3[i];
                // The whole canvas copies the rig's rotation, so the localEulerAngles set below
                // are relative to the view direction.
                canvas.transform.eulerAngles = SheXaingJi.transform.eulerAngles;
                if (GameObject.Find("Camera (eye)"))
                {
                    canvasforvr.transform.eulerAngles
                        = new Vector3(canvasforvr.transform.eulerAngles.x, GameObject.Find("Camera (eye)").transform.eulerAngles.y, canvasforvr.transform.eulerAngles.z);
                }
                if (inFront)
                {
                    if (typeNum == 0)
                    {
                        if (LocalPos[i].z < 0)
                        {
                            PartNameobj[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 180, 0);
                        }
                        else
                        {
                            PartNameobj[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                    if (typeNum == 1)
                    {
                        if (PartPos_3[i].x < transform.position.x)
                        {
                            PartNameobj[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 180, 0);
                        }
                        else
                        {
                            PartNameobj[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                        }
                    }
                }
                else
                {
                    if (typeNum == 0)
                    {
                        if (LocalPos[i].z < 0)
                        {
                            PartNameobj[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                        }
                        else
                        {
                            PartNameobj[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 180, 0);
                        }
                    }
                    if (typeNum == 1)
                    {
                        if (PartPos_3[i].x < transform.position.x)
                        {
                            PartNameobj[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                        }
                        else
                        {
                            PartNameobj[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 180, 0);
                        }
                    }
                }
            }

            // The VR label uses the same part tests but ignores the camera yaw, so it does not
            // swap when the view moves behind the model.
            if (typeNum == 0)
            {
                if (LocalPos[i].z < 0)
                {
                    PartNameobjvr[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 180, 0);
                }
                else
                {
                    PartNameobjvr[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                }
            }
            if (typeNum == 1)
            {
                if (PartPos_3[i].x < transform.position.x)
                {
                    PartNameobjvr[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 180, 0);
                }
                else
                {
                    PartNameobjvr[i].GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                }
            }

            // Scale is reset every frame before the ray test, so ChangeColor's 1.1 factor never
            // compounds. With k = 0.4, a highlighted label shows at 0.44; a highlighted VR label
            // shows at 0.88.
            PartNameobj[i].transform.localScale = new Vector3(k, k, k);
            if (typeNum == 0)
                PartNameobjvr[i].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            if (typeNum == 1)
                PartNameobjvr[i].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }

        RaycastHit hit;
        // CameraMain_S.IsChange picks the ray source: the right controller's forward direction
        // when set, otherwise the mouse through the main camera. With no hit, labels keep their
        // previous visibility and colour.
        if (CameraMain_S.IsChange)
        {
            if (GameObject.Find("Controller (right)") != null)
            {
                Ray ray = new Ray(GameObject.Find("Controller (right)").transform.position, GameObject.Find("Controller (right)").transform.forward);
                if (Physics.Raycast(ray, out hit))
                {
                    // Hover mode: the labels whose part name equals the hit object's name are
                    // shown and highlighted. Every other label is hidden and set back to grey.
                    if (NotShowall)
                    {
                        for (int i = 0; i < PartNum; i++)
                        {
                            //文本只显示一个
                            if (hit.collider.transform.name == partname[i])
                            {
                                PartNameobj[i].SetActive(true);
                                ChangeColor(PartNameobj[i]);
                                PartNameobjvr[i].SetActive(true);
                                ChangeColor(PartNameobjvr[i]);
                            }
                            else
                            {
                                PartNameobj[i].SetActive(false);
                                HuiFuColor(PartNameobj[i]);
                                PartNameobjvr[i].SetActive(false);
                                HuiFuColor(PartNameobjvr[i]);
                            }
                        }
                    }
                    else
                    {
                        // Show-all mode leaves visibility alone and only moves the highlight to
                        // the hit part.
                        for (int i = 0; i < PartNum; i++)
                        {
                            if (hit.transform.name == partname[i])
                            {
                                ChangeColor(PartNameobj[i]);
                                ChangeColor(PartNameobjvr[i]);
                            }
                            else
                            {
                                HuiFuColor(PartNameobj[i]);
                                HuiFuColor(PartNameobjvr[i]);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Mouse path; the hover and show-all handling below matches the controller branch.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (NotShowall)
                {
                    for (int i = 0; i < PartNum; i++)
                    {
                        //文本只显示一个
                        if (hit.collider.transform.name == partname[i])
                        {
                            PartNameobj[i].SetActive(true);
                            ChangeColor(PartNameobj[i]);
                            PartNameobjvr[i].SetActive(true);
                            ChangeColor(PartNameobjvr[i]);
                        }
                        else
                        {
                            PartNameobj[i].SetActive(false);
                            HuiFuColor(PartNameobj[i]);
                            PartNameobjvr[i].SetActive(false);
                            HuiFuColor(PartNameobjvr[i]);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < PartNum; i++)
                    {
                        if (hit.transform.name == partname[i])
                        {
                            ChangeColor(PartNameobj[i]);
                            ChangeColor(PartNameobjvr[i]);
                        }
                        else
                        {
                            HuiFuColor(PartNameobj[i]);
                            HuiFuColor(PartNameobjvr[i]);
                        }
                    }
                }
            }
        }
    }



    /// <summary>
    /// Turns the root Image, the Text at child 2 and the Images at children 1 and 3 the same
    /// orange, then enlarges the label by 10%.
    /// </summary>
    void ChangeColor(GameObject t)
    {
        t.GetComponent<Image>().color = new Color(241f / 255f, 143f / 255f, 56 / 255f, 255f / 255f);
        t.transform.GetChild(2).GetComponent<Text>().color = new Color(241f / 255f, 143f / 255f, 56 / 255f, 255f / 255f);
        t.transform.GetChild(1).GetComponent<Image>().color = new Color(241f / 255f, 143f / 255f, 56f / 255f, 255f / 255f);
        t.transform.GetChild(3).GetComponent<Image>().color = new Color(241f / 255f, 143f / 255f, 56f / 255f, 255f / 255f);
        // Multiplies the scale that Update set earlier in the same frame.
        t.transform.localScale *=1.1f;
    }
    /// <summary>
    /// Restores grey (204 on each channel). It does not undo the 1.1 enlargement; Update's next
    /// scale reset does that.
    /// </summary>
    void HuiFuColor(GameObject t)
    {
        t.GetComponent<Image>().color = new Color(204f / 255f, 204 / 255f, 204 / 255f, 255f / 255f);
        t.transform.GetChild(2).GetComponent<Text>().color = new Color(204f / 255f, 204 / 255f, 204 / 255f, 255f / 255f);
        t.transform.GetChild(1).GetComponent<Image>().color = new Color(204f / 255f, 204f / 255f, 204f / 255f, 255f / 255f);
        t.transform.GetChild(3).GetComponent<Image>().color = new Color(204f / 255f, 204f / 255f, 204f / 255f, 255f / 255f);
    }
    /// <summary>
    /// Toggles show-all mode for every part. All labels are activated first: entering show-all
    /// keeps them on, while leaving hides them all again. "展开与恢复Button" turns orange on entry and
    /// grey on exit.
    /// </summary>
    public static void ShowAll()
    {
        for (int i = 0; i < partCount; i++)
        {
            PartNameobj[i].SetActive(true);
        }
        for (int i = 0; i < partCount; i++)
        {
            PartNameobjvr[i].SetActive(true);
        }
        //“显示全部”
        if (NotShowall)
        {
            // ColorBlock is a struct, so it is copied, changed and assigned back for the button to
            // take the new normal colour.
            ColorBlock colors = GameObject.Find("展开与恢复Button").GetComponent<Button>().colors;
            colors.normalColor = new Color(241f / 255f, 143f / 255f, 56f / 255f, 255f / 255f);
            GameObject.Find("展开与恢复Button").GetComponent<Button>().colors = colors;
            NotShowall = false;
        }
        else
        {

            ColorBlock colors = GameObject.Find("展开与恢复Button").GetComponent<Button>().colors;
            colors.normalColor = new Color(201f / 255f, 201f / 255f, 201f / 255f, 255f / 255f);
            GameObject.Find("展开与恢复Button").GetComponent<Button>().colors = colors;
            for (int i = 0; i < partCount; i++)
            {
                PartNameobj[i].SetActive(false);
            }

            for (int i = 0; i < partCount; i++)
            {
                PartNameobjvr[i].SetActive(false);
            }
            NotShowall = true;
        }
    }
    /// <summary>
    /// The same toggle as ShowAll. When _ChaiFen.isChaifen is set, only labels whose name equals
    /// one of the four strings are shown, together with the VR label at the same index. The names
    /// must carry the "001" suffix from Start.
    /// </summary>
    public void ShowAllLabel(string str_1, string str_2, string str_3, string str_4)
    {
        //“显示全部”
        if (NotShowall)
        {
            if (_ChaiFen.isChaifen)
            {
                for (int i = 0; i < partCount; i++)
                {
                    // A string that matches no label is ignored, and a repeated string has no
                    // extra effect.
                    if (PartNameobj[i].name == str_1 || PartNameobj[i].name == str_2 || PartNameobj[i].name == str_3 || PartNameobj[i].name == str_4)
                    {
                        PartNameobj[i].SetActive(true);
                        PartNameobjvr[i].SetActive(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < partCount; i++)
                {
                    PartNameobj[i].SetActive(true);
                    PartNameobjvr[i].SetActive(true);
                }
            }
            ColorBlock colors = GameObject.Find("展开与恢复Button").GetComponent<Button>().colors;
            colors.normalColor = new Color(241f / 255f, 143f / 255f, 56f / 255f, 255f / 255f);
            GameObject.Find("展开与恢复Button").GetComponent<Button>().colors = colors;
            NotShowall = false;
        }
        else
        {
            // Leaving show-all hides every label, including any a caller did not pass.
            for (int i = 0; i < partCount; i++)
            {
                PartNameobj[i].SetActive(false);
                PartNameobjvr[i].SetActive(false);
            }
            ColorBlock colors = GameObject.Find("展开与恢复Button").GetComponent<Button>().colors;
            colors.normalColor = new Color(201f / 255f, 201f / 255f, 201f / 255f, 255f / 255f);
            GameObject.Find("展开与恢复Button").GetComponent<Button>().colors = colors;
            NotShowall = true;
        }
    }

    /// <summary>
    /// Works like the four-name overload, with six candidate names.
    /// </summary>
    public void ShowAllLabel(string str_1, string str_2, string str_3, string str_4, string str_5,string str_6)
    {
        //“显示全部”
        if (NotShowall)
        {
            if (_ChaiFen.isChaifen)
            {
                for (int i = 0; i < partCount; i++)
                {
                    if (PartNameobj[i].name == str_1 || PartNameobj[i].name == str_2 || PartNameobj[i].name == str_3 || PartNameobj[i].name == str_4
                            || PartNameobj[i].name == str_5 || PartNameobj[i].name == str_6
                        )
                    {
                        PartNameobj[i].SetActive(true);
                        PartNameobjvr[i].SetActive(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < partCount; i++)
                {
                    PartNameobj[i].SetActive(true);
                    PartNameobjvr[i].SetActive(true);
                }
            }
            ColorBlock colors = GameObject.Find("展开与恢复Button").GetComponent<Button>().colors;
            colors.normalColor = new Color(241f / 255f, 143f / 255f, 56f / 255f, 255f / 255f);
            GameObject.Find("展开与恢复Button").GetComponent<Button>().colors = colors;
            NotShowall = false;
        }
        else
        {
            for (int i = 0; i < partCount; i++)
            {
                PartNameobj[i].SetActive(false);
                PartNameobjvr[i].SetActive(false);
            }
            ColorBlock colors = GameObject.Find("展开与恢复Button").GetComponent<Button>().colors;
            colors.normalColor = new Color(201f / 255f, 201f / 255f, 201f / 255f, 255f / 255f);
            GameObject.Find("展开与恢复Button").GetComponent<Button>().colors = colors;
            NotShowall = true;
        }
    }
    /// <summary>
    /// Works like the four-name overload, with seven candidate names.
    /// </summary>
    public void ShowAllLabel(string str_1, string str_2, string str_3, string str_4, string str_5, string str_6, string str_7)

    {
        //“显示全部”
        if (NotShowall)
        {
            if (_ChaiFen.isChaifen)
            {
                for (int i = 0; i < partCount; i++)
                {
                    if (PartNameobj[i].name == str_1 || PartNameobj[i].name == str_2 || PartNameobj[i].name == str_3 || PartNameobj[i].name == str_4
                            || PartNameobj[i].name == str_5 || PartNameobj[i].name == str_6 || PartNameobj[i].name == str_7
                        )
                    {
                        PartNameobj[i].SetActive(true);
                        PartNameobjvr[i].SetActive(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < partCount; i++)
                {
                    PartNameobj[i].SetActive(true);
                    PartNameobjvr[i].SetActive(true);
                }
            }
            ColorBlock colors = GameObject.Find("展开与恢复Button").GetComponent<Button>().colors;
            colors.normalColor = new Color(241f / 255f, 143f / 255f, 56f / 255f, 255f / 255f);
            GameObject.Find("展开与恢复Button").GetComponent<Button>().colors = colors;
            NotShowall = false;
        }
        else
        {
            for (int i = 0; i < partCount; i++)
            {
                PartNameobj[i].SetActive(false);
                PartNameobjvr[i].SetActive(false);
            }
            ColorBlock colors = GameObject.Find("展开与恢复Button").GetComponent<Button>().colors;
            colors.normalColor = new Color(201f / 255f, 201f / 255f, 201f / 255f, 255f / 255f);
            GameObject.Find("展开与恢复Button").GetComponent<Button>().colors = colors;
            NotShowall = true;
        }
    }




}
