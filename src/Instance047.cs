/*
 * Singleton scene controller for a measuring setup. Awake collects components from MainScripts and
 * the start objects of both TanBanGroup hierarchies. Start gives the measured object a random size
 * and hides the card. Update adapts the MeasureText canvas to VR and hides the VR start object
 * while MeasureCanvas exists. CheckIsStart freezes VR dragging and puts movable objects back at
 * their reset poses.
 */
using System;
using DG.Tweening;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Instance047 : MonoBehaviour {

	public static Instance047 instance;

	public GameObject MainScripts;
	public DataCtrl _dataCtrl;
    public phy_zenvano_047 _phygao047;
	public CeLiangObjCtrl _ceLiangObjCtrl;

	public float MeasureIndex;
	public float RandomX;

	public _FenBu_S FenBu_S;
	public _FenBu_S FenBu_SVR;

	Canvas CanvasTB;
	UnityEngine.UI.GraphicRaycaster CanvasTB_GraphicRaycaster;
	WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;

	public phy_zenvano_DianXueVRMove _DianXueVRMove;
	public bool IsStart;

	void Awake()
    {
			// Only the first instance to wake becomes the singleton; later copies keep their own
			// fields but are never reached through instance.
			if(instance==null)instance=this;

			_DianXueVRMove=GetComponent<phy_zenvano_DianXueVRMove>();

			MainScripts=GameObject.Find("MainScripts");
			_dataCtrl=MainScripts.transform.GetComponent<DataCtrl>();

			_phygao047=MainScripts.transform.GetComponent<phy_zenvano_047>();

			_ceLiangObjCtrl=MainScripts.transform.GetComponent<CeLiangObjCtrl>();

			// Find returns null for a missing or inactive object, so both groups must be active in
			// the scene at Awake.
			FenBu_S= GameObject.Find("TanBanGroup").transform.Find("ObjStart").transform.GetComponent<_FenBu_S>();

			FenBu_SVR= GameObject.Find("TanBanGroup_VR").transform.Find("ObjStart").transform.GetComponent<_FenBu_S>();
    }

    // Use this for initialization
    void Start()
    {
		RandomScale();
		_ceLiangObjCtrl.CardObj.SetActive(false);

		CanvasTB = GameObject.Find("MeasureText").transform.GetComponent<Canvas>();

		CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<UnityEngine.UI.GraphicRaycaster>();
		CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
	}

    // Update is called once per frame
    void Update()
    {
		// While IsChange is true, the canvas is re-placed on every frame, so any other code that
		// moves it is overridden.
		if (CameraMain_S.IsVR)
		{
			if(CameraMain_S.IsChange)
			{
				CanvasTB.renderMode = RenderMode.WorldSpace;
				CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 1);
				CanvasTB.transform.position = new Vector3(0, 0.781f, 0.584f);

				CanvasTB_GraphicRaycaster.enabled = false;
				CanvasTB_WorldCanvasRaycast.enabled = true;
			}
			else if(!(CameraMain_S.IsChange))
			{
				CanvasTB_GraphicRaycaster.enabled = true;
				CanvasTB_WorldCanvasRaycast.enabled = false;
			}
		}

        // GameObject.Find runs on every frame. FenBu_SVR stays hidden as long as an active
        // MeasureCanvas exists and reappears once it is gone.
        if (GameObject.Find("MeasureCanvas") != null)
        {
			if (FenBu_SVR.gameObject.activeSelf)
				FenBu_SVR.gameObject.SetActive(false);
		}
		else if (!FenBu_SVR.gameObject.activeSelf)
        {
			FenBu_SVR.gameObject.SetActive(true);
        }
    }
	
	 public void RandomScale() //测量实体缩放后的大小
    {
        // The integer overload is used, so RandomX is a whole number from 1000 to 1999.
        this.RandomX = UnityEngine.Random.Range(1000, 2000);

		if (_ceLiangObjCtrl.MetalObj.activeSelf)
		{
			// With RandomX = 1500, the x and z scale are 0.0015 and the height is 0.00075, which
			// is half of that width.
			_ceLiangObjCtrl.MetalObj.transform.localScale = new Vector3(this.RandomX / 1000000f, 0.05f, this.RandomX / 1000000f);
			_ceLiangObjCtrl.MetalObj.transform.position = new Vector3(-0.1f, this.RandomX / 2000000f, 0.04f);
			_ceLiangObjCtrl.MetalObjCL.transform.localScale = new Vector3(this.RandomX / 1000000f, 0.05f, this.RandomX / 1000000f);

			if(CameraMain_S.IsChange)
			{
				UnityEngine.Transform MatalTransform=instance._ceLiangObjCtrl.MetalObj.transform;
				// Only the visible object is doubled, here to x and z 0.003 with y 0.1; MetalObjCL
				// keeps the undoubled scale.
				MatalTransform.localScale=new Vector3(instance._ceLiangObjCtrl.MetalObj.transform.localScale.x * 2f, 0.1f, 
					instance._ceLiangObjCtrl.MetalObj.transform.localScale.z * 2f);
			}
		}

		if (this._ceLiangObjCtrl.CardObj.activeSelf)
        {
			_ceLiangObjCtrl.CardObj.transform.localScale = new Vector3(this.RandomX / 1000000f, 0.04f, 0.03f);
			this._ceLiangObjCtrl.CardObj.transform.position = new Vector3(-0.1f, this.RandomX / 2000000f, 0.04f);
			_ceLiangObjCtrl.CardObjCL.transform.localScale = new Vector3(this.RandomX / 1000000f, 0.04f, 0.03f);

			if(CameraMain_S.IsChange)
			{
				// Unlike the metal branch, all three axes are doubled, including the fixed 0.04
				// and 0.03.
				instance._ceLiangObjCtrl.CardObj.transform.localScale *= 2f;
			}
        }
    }

	public void CheckIsStart()
		{
			IsStart = true;
			this._DianXueVRMove.enabled=false;

			// Everything below is tied to the tag of the first moved object: if it isn't
			// "MATERAILCA", nothing is reset and the player update is skipped.
			if (_DianXueVRMove.moveObjs[0].moveTra.tag != "MATERAILCA")
					{
						return;
					}
				else
                {
            		for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
                	{
						_DianXueVRMove.moveObjs[i].moveTra.tag = "MATERAILCA";
						// resetPosList and resetRotList must be at least as long as moveObjs,
						// matched by index.
						_DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
						_DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];

						for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
						{
							// Each moveCp[j] jumps to moveFollow[j], so both arrays must line up.
							_DianXueVRMove.moveObjs[i].moveCp[j].position =_DianXueVRMove.moveObjs[i].moveFollow[j].position;	
						}
                	}
				}

			Lab3D.UpdatePlayerAndPlayerControl();
		}
}
