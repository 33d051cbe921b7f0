/*
 * Simulates two thin lenses in a row each frame: the object wu is imaged through jingTong into
 * shiXiang, and shiXiang is imaged through muJing into xuXiang. Image positions and scales come
 * from the thin-lens relation, and the rays are drawn with six LineRenderers. Start looks up the
 * scene objects, wires up the slider and the two buttons, and applies the low setting. Update then
 * reads the current lens positions and recomputes the stages in order, because the second stage
 * uses the first one's image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class garteria_XianWeiJing : MonoBehaviour {
	public Transform wu;
	public Transform wuScale;
	public Transform shiXiang;
	public Transform shiXiangScale;
	public Transform xuXiang;
	public Transform xuXiangScale;
    public Transform jingTong;
	public Transform muJing;
	public Transform wuJingJiaoDian;
	public Transform muJingJiaoDian;
	public Transform line1Dot1;
	public Transform line1Dot2;
	public Transform line2Dot1;
	public Transform line3Dot3;
	public Transform line4Dot2;
	/// <summary>
	/// fWu is the first stage's focal length; fMu is recomputed every frame from tongLength and
	/// fWu, so a value set on fMu does not last.
	/// </summary>
	public float fWu=0.1f;
	public float fMu;
	public float uWu;
	public float vWu;
	public float KWu;
	public float uMu;
	public float vMu;
	public float KMu;
	public float tongLength=0.8f;
	public float xv;
	public Slider wuJingLocalPosXSlider;
	public Button lowButton;
	public Button highButton;

	public TCControler jingTongTc;
	public LineRenderer line1;
	public LineRenderer line2;
	public LineRenderer line3;
	public LineRenderer line4;
	public LineRenderer line5;
	public LineRenderer line6;
    private float wuJingOffsetX;
    private float muJingOffsetX;

    void Start()
    {
        wu = this.transform.Find("wu");
        wuScale = this.transform.Find("wuScale");
        shiXiang = this.transform.Find("shiXiang");
        shiXiangScale = this.transform.Find("shiXiangScale");
        xuXiang = this.transform.Find("xuXiang");
        xuXiangScale = this.transform.Find("xuXiangScale");
        jingTong = this.transform.Find("jingTong");
        muJing= this.transform.Find("muJing");
        wuJingJiaoDian = this.transform.Find("wuJingJiaoDian");
        muJingJiaoDian = this.transform.Find("muJingJiaoDian");
        line1Dot1 = wuScale.Find("Dot1");
        line1Dot2 = shiXiangScale.Find("Dot2");
        line2Dot1 = xuXiangScale.Find("Dot1");
        // These objects are found scene-wide by name, not under this transform, so a missing name
        // throws when .transform or GetComponent is read.
        line3Dot3 = GameObject.Find("3Dot3").transform;
        line4Dot2 = GameObject.Find("4Dot2").transform;
        wuJingLocalPosXSlider = GameObject.Find("5LocalPosXSlider").GetComponent<Slider>();
        lowButton = wuJingLocalPosXSlider.transform.Find("low").GetComponent<Button>();
        highButton = wuJingLocalPosXSlider.transform.Find("high").GetComponent<Button>();
        wuJingOffsetX = 0.0115f;
        muJingOffsetX = 0.023f;
        fWu = 0.1f;
        tongLength = 0.8f;
        fMu = tongLength - fWu;
        // Puts muJing at tongLength along local x; Update reads that x back as tongLength, so
        // moving muJing changes fMu.
        muJing.localPosition = new Vector3(tongLength, muJing.localPosition.y, muJing.localPosition.z);
        jingTongTc = jingTong.GetComponent<TCControler>();
        wuJingLocalPosXSlider.onValueChanged.AddListener(OnValueChange);
        lowButton.onClick.AddListener(LowButtonOnClick);
        highButton.onClick.AddListener(HighButtonOnClick);
        // Called after the listeners are attached, so assigning the slider value invokes
        // OnValueChange and moves jingTong; the LineRenderers can be fetched afterwards because
        // only Update uses them.
        LowButtonOnClick();
        line1 = transform.Find("lineRenderer1").GetComponent<LineRenderer>();
        line2 = transform.Find("lineRenderer2").GetComponent<LineRenderer>();
        line3 = transform.Find("lineRenderer3").GetComponent<LineRenderer>();
        line4 = transform.Find("lineRenderer4").GetComponent<LineRenderer>();
        line5 = transform.Find("lineRenderer5").GetComponent<LineRenderer>();
        line6 = transform.Find("lineRenderer6").GetComponent<LineRenderer>();
    }

    void Update () {
		tongLength = muJing.localPosition.x;
		fMu = tongLength - fWu; 
		// uWu is the object distance, positive when wu lies left of jingTong. With fWu 0.1 and uWu
		// 0.15, 10 - 6.667 = 3.333, so vWu = 0.3 and KWu = -2. If uWu equals fWu, the denominator
		// is zero and vWu becomes infinite.
		uWu = jingTong.position.x- wu.position.x;
		vWu= 1f/(1f/fWu - 1f/uWu);
		KWu = -vWu / uWu;
		// Only wuScale's x feeds both axes, so the image is scaled uniformly, and a negative K
		// gives a negative, flipped scale.
		shiXiangScale.localScale = new Vector3 (wuScale.localScale.x * KWu, wuScale.localScale.x * KWu, shiXiangScale.localScale.z);
		shiXiang.position = new Vector3( jingTong.position.x+ vWu, shiXiang.position.y, shiXiang.position.z);
		// The second stage uses shiXiang as its object, so it must run after shiXiang is placed;
		// uMu is negative when shiXiang lies right of muJing. With tongLength 0.8 and fWu 0.1, fMu
		// is 0.7.
		uMu = muJing.position.x- shiXiang.position.x;
		vMu = 1f/(1f/fMu - 1f/uMu);
		KMu = -vMu/uMu;
		xuXiangScale.localScale = new Vector3 (shiXiangScale.localScale.x * KMu, shiXiangScale.localScale.x * KMu, xuXiangScale.localScale.z);
		xuXiang.position = new Vector3 (muJing.position.x + vMu, xuXiang.position.y, xuXiang.position.z);
		// Each focal marker sits one focal length to the right of its lens.
		wuJingJiaoDian.position = jingTong.position + new Vector3 (fWu, 0, 0);
		muJingJiaoDian.position = muJing.position + new Vector3 (fMu, 0, 0);
		line1.SetPosition (0, line1Dot1.position);
		line1.SetPosition (1, line1Dot2.position);
        line2.SetPosition(0, line1Dot2.position);
        // The line continues 0.4 units past muJing, along the direction from line2Dot1 toward
        // muJing.
        line2.SetPosition(1, muJing.position + (muJing.position - line2Dot1.position).normalized * 0.4f);
		CalculateLine3 ();
		CalculateLine4 ();
		line5.SetPosition (0, line1Dot2.position);
		line5.SetPosition (1, line2Dot1.position);
		// line6 ends at line4Dot2, which CalculateLine4 has just moved, so these lines must stay
		// after that call.
		line6.SetPosition (0, line2Dot1.position);
		line6.SetPosition (1, line4Dot2.position);
    }

	public void OnValueChange(float f){
		// Sets the Lab3D flag before moving the lens through jingTongTc, keeping jingTong's
		// current y and z.
		Lab3D.isMouseCtrlButton = true;
		jingTongTc.localPosition = new Vector3 (f,jingTong.localPosition.y,jingTong.localPosition.z);
	}
	/// <summary>
	/// Sets the focal length first, then the slider range and value; assigning the value invokes
	/// OnValueChange when it changes, so jingTong is moved for the new focal length.
	/// </summary>
	public void LowButtonOnClick(){
        fWu = 0.1f;
		wuJingLocalPosXSlider.minValue = -0.177f;
		wuJingLocalPosXSlider.maxValue = -0.147f;
		wuJingLocalPosXSlider.value = -0.162f;
	}
	public void HighButtonOnClick(){
        fWu = 0.05f;
        wuJingLocalPosXSlider.minValue = -0.2435f;
        wuJingLocalPosXSlider.maxValue = -0.2387f;
        wuJingLocalPosXSlider.value = -0.242f;
	}

	/// <summary>
	/// Draws four points: the first image's dot, jingTong's focal marker, a point at jingTong's x
	/// that is c above this object's y, and then wu's dot.
	/// </summary>
	public void CalculateLine3(){
        float a,b,c;
        line3.SetPosition(0, line1Dot2.position);
        line3.SetPosition(1, wuJingJiaoDian.position);
        a = Vector3.Angle(Vector3.left, wuJingJiaoDian.position - line1Dot2.position);
        b = Mathf.Atan(a * Mathf.Deg2Rad);
        c = b * fWu;
        line3.SetPosition(2, new Vector3(jingTong.position.x, c + base.transform.position.y, 0f));
        line3.SetPosition(3, line1Dot1.position);
    }

	/// <summary>
	/// Moves line4Dot2 onto muJing's x while keeping its height, then draws from the first image's
	/// dot through it to muJing's focal marker.
	/// </summary>
	public void CalculateLine4(){
        line4.SetPosition(0, line1Dot2.position);
        line4Dot2.position=new Vector3(muJing.position.x, line4Dot2.position.y, line4Dot2.position.z);
        line4.SetPosition(1, line4Dot2.position);
        line4.SetPosition(2, muJingJiaoDian.position);
    }
}
