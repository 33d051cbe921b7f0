/*
 * Switches how the CanvasTB canvas receives pointer input and can reset a set of movable objects.
 * Each frame, Update turns on either the GraphicRaycaster or the WorldCanvasRaycast, based on
 * CameraMain_S.IsChange, so exactly one is active. CheckIsStart marks the scene as started and
 * disables the phy_zenvano_DianXueVRMove component. If the objects are still tagged "1", it
 * restores their saved poses and refreshes the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class Instance030 : MonoBehaviour {
	public static Instance030 instance;
	Canvas CanvasTB;
	GraphicRaycaster CanvasTB_GraphicRaycaster;
	WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;
	public phy_zenvano_DianXueVRMove _DianXueVRMove;
	public bool IsStart = false;
	// Use this for initialization
	private void Awake(){
		instance = this;
	}
	void Start () {
		_DianXueVRMove = GetComponent<phy_zenvano_DianXueVRMove> ();
		// GameObject.Find needs this full hierarchy path to exist when Start runs. Otherwise it
		// returns null and the chained call throws.
		CanvasTB = GameObject.Find ("Gate030/CanvasList/CanvasUse/CanvasTB").transform.GetComponent<Canvas> ();
		CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster> ();
		CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast> ();
	}
	private void Update(){
		if (CameraMain_S.IsChange) {
			CanvasTB_GraphicRaycaster.enabled = false;
			CanvasTB_WorldCanvasRaycast.enabled = true;
		} else {
			CanvasTB_GraphicRaycaster.enabled = true;
			CanvasTB_WorldCanvasRaycast.enabled = false;
		}
	}
	public void CheckIsStart(){
		IsStart = true;
		_DianXueVRMove.enabled = false;
		// Only the first object's tag decides whether every object is reset.
		if (_DianXueVRMove.moveObjs [0].moveTra.tag == "1") {
			for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++) {
				_DianXueVRMove.moveObjs [i].moveTra.tag = "3";
				_DianXueVRMove.moveObjs [i].moveTra.position = _DianXueVRMove.resetPosList [i];
				_DianXueVRMove.moveObjs [i].moveTra.rotation = _DianXueVRMove.resetRotList [i];
				// moveFollow is read with moveCp's indices, so it must be at least as long.
				for (int x = 0; x < _DianXueVRMove.moveObjs [i].moveCp.Length; x++) {
					_DianXueVRMove.moveObjs [i].moveCp [x].position = _DianXueVRMove.moveObjs [i].moveFollow [x].position;
				}
			}
			Lab3D.UpdatePlayerAndPlayerControl ();
		}
	}
}
