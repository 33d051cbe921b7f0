/*
 * Clears leftover named scene objects as soon as the canvas wakes, and opens a timer panel on
 * request. Awake looks up each name in the StringDefSetA table and destroys the match if one
 * exists, lowering the shared Lab3D.ObjNameNO counter for two of them. OnButtonTimeClick builds
 * the panel from a Resources prefab only when no child of this canvas already carries its name,
 * then sets Lab3D.isMouseCtrlButton.
 */
using UnityEngine;
using UnityEngine.UI;

using StringDefs;

public partial class Canvas_S : MonoBehaviour {
    public GameObject gmeButtonTime;
    public Text textTime;//时间
    public float fMaxWidthTextTime;
    float fLastRealTime;
    //----------------------------------------
    private void Awake() {
        GameObject obj;

        // DestroyImmediate removes the object at once, so later lookups by name in this frame no
        // longer find it, which a deferred Destroy would allow until the frame ends.
        obj = GameObject.Find(StringDefSetA.ReadLine(36802));
        if (obj != null) {
            DestroyImmediate(obj);
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(36828));
        if (obj != null) {
            DestroyImmediate(obj);
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(12064));
        if (obj != null) {
            DestroyImmediate(obj);
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(36844));
        if (obj != null) {
            DestroyImmediate(obj);
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(36892));
        if (obj != null) {
            DestroyImmediate(obj);
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(36930));
        if (obj != null) {
            DestroyImmediate(obj);
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(36970));
        if (obj != null) {
            DestroyImmediate(obj);
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(37006));
        if (obj != null) {
            DestroyImmediate(obj);
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(14046));
        if (obj != null) {
            DestroyImmediate(obj);
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(15060));
        if (obj != null) {
            DestroyImmediate(obj);
            // Only this match and the one below decrement Lab3D.ObjNameNO; the other removals
            // leave the counter unchanged.
            Lab3D.ObjNameNO--;
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(15736));
        if (obj != null) {
            DestroyImmediate(obj);
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(37056));
        if (obj != null) {
            DestroyImmediate(obj);
            Lab3D.ObjNameNO--;
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(37094));
        if (obj != null) {
            DestroyImmediate(obj);
        }

        obj = GameObject.Find(StringDefSetA.ReadLine(37146));
        if (obj != null) {
            DestroyImmediate(obj);
        }

    }
    //--------------------------------------------
    void Start() {
       
    }
    //--------------------------------------------
    void Update() {

    }
    //--------------------------------------------
    public void OnButtonTimeClick() {
        GameObject timerPanel;

        // The match is by name prefix because Instantiate appends a suffix to clone names, so an
        // earlier panel still counts as open.
        timerPanel = Lab3D.GetChildGameObjectStartsWith(this.gameObject, StringDefSetA.ReadLine(36892));

        if (timerPanel == null) {

            timerPanel = Instantiate(Resources.Load(StringDefSetA.ReadLine(37200)), Vector3.zero, Quaternion.identity) as GameObject;

            timerPanel.transform.SetParent(GameObject.Find(StringDefSetA.ReadLine(8038)).transform);

            // Each axis gets the base divided by the current panel scale, e.g. base 1 and
            // PanelFormScale 2 give 0.5.
            timerPanel.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            if (CameraMain_S.Is3D || CameraMain_S.IsVR) {
                timerPanel.transform.localPosition = new Vector3(timerPanel.transform.localPosition.x, 0, 0);
            }
            else {
                // Screen.width / 2 is integer division, so a 1921-pixel-wide screen centres at x
                // 960.
                timerPanel.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
            }
        }

        // Set whether a new panel was created or an existing one was found.
        Lab3D.isMouseCtrlButton = true;

    }


}
