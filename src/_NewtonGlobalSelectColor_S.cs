/// <summary>
/// When the attached swatch is pressed, PointDown opens a color-setting panel under a root object
/// found by name, unless a matching child panel already exists. The panel is loaded from Resources,
/// then parented and scaled. It is placed half the root's width to the left and given the swatch's
/// Image color and the swatch object. In 3D or VR camera modes its local depth is set to zero.
/// </summary>
public class _NewtonGlobalSelectColor_S : UnityEngine.MonoBehaviour {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Start() {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Update() {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PointDown() {
        UnityEngine.GameObject panelRoot = UnityEngine.GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4316));
        UnityEngine.GameObject colorPanel = Lab3D.GetChildGameObjectStartsWith(panelRoot, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7714));
        UnityEngine.GameObject swatch = base.gameObject;
        // An existing panel makes the press a no-op, so repeated presses never stack panels.
        if ((UnityEngine.Object)colorPanel != (UnityEngine.Object)null) {
            return;
        }
        Lab3D.lastSelectedGmeObjName = null;
        colorPanel = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(7768)), UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
        colorPanel.transform.SetParent(panelRoot.transform);
        // All three axes get the same ratio; for example, base 4 over scale 2 gives a uniform
        // scale of 2.
        colorPanel.transform.localScale = new UnityEngine.Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        UnityEngine.RectTransform panelRect = colorPanel.GetComponent<UnityEngine.RectTransform>();
        UnityEngine.Rect rootRect = panelRoot.GetComponent<UnityEngine.RectTransform>().rect;
        // For a root 800 units wide, this gives an anchored x of -400.
        panelRect.anchoredPosition = new UnityEngine.Vector2(-rootRect.width / 2f, 0f);
        colorPanel.GetComponent<_ColorSetting_S>().color = swatch.GetComponent<UnityEngine.UI.Image>().color;
        colorPanel.GetComponent<_ColorSetting_S>().gmeReturn = swatch.gameObject;
        if (CameraMain_S.Is3D || CameraMain_S.IsVR) {
            UnityEngine.Transform panelTransform = colorPanel.transform;
            UnityEngine.Vector3 position = panelTransform.localPosition;
            // Only z changes; x and y keep the anchored placement set above.
            panelTransform.localPosition = new UnityEngine.Vector3(position.x, position.y, 0f);
        }
    }
}
