/*
 * Shows the connection state of the left and right controllers and the most recent input event as
 * text in the scene. Each frame, Update polls the native API for both controllers' states and
 * rewrites connectStatusMesh. The public controller handlers write the button name and device type
 * to textMesh_Controller. The dpad handlers write to textMesh_HMD and also log to the Unity
 * console. Each handler overwrites the previous text, so only the latest event stays visible.
 */
using UnityEngine;
using Valnodex.Internal;

namespace pelvomex.demo{
	public class ValnodexControllerButtonEvent : MonoBehaviour {

		/// <summary>
		/// Receives the dpad messages; Start falls back to the TextMesh on this GameObject when
		/// this is left unassigned.
		/// </summary>
		public TextMesh textMesh_HMD;
		/// <summary>
		/// The controller handlers use this without a null check, so it has to be assigned before
		/// any of them runs.
		/// </summary>
		public TextMesh textMesh_Controller;
		/// <summary>
		/// Optional; while it is null, Update returns before polling the native API.
		/// </summary>
		public TextMesh connectStatusMesh;

		// Use this for initialization
		void Start () {
			if(textMesh_HMD == null)
			{
				// GetComponent returns null when this GameObject has no TextMesh, so the field can
				// still be null after Start.
				textMesh_HMD = this.GetComponent<TextMesh>();
			}
		}
		
		// Update is called once per frame
		void Update () {

			if(connectStatusMesh == null)
			{
				return;
			}

			ValnodexInstantNativeApi.Pelvomex_ControllerStates leftState;
			ValnodexInstantNativeApi.Pelvomex_ControllerStates rightState;

			// Both states are read again every frame, so the status text follows connect and
			// disconnect changes with at most one frame of delay.
			leftState = ValnodexInstantNativeApi.GetControllerStates(ValnodexInstantNativeApi.PelvomexDeviceType.LeftController);
			rightState = ValnodexInstantNativeApi.GetControllerStates(ValnodexInstantNativeApi.PelvomexDeviceType.RightController);

			// Only a connectStatus of exactly 1 counts as connected; any other value shows
			// "disconnected", giving for example "L:connected\nR:disconnected".
			connectStatusMesh.text = "L:" + ((leftState.connectStatus == 1)?"connected":"disconnected") + 
				"\nR:" + ((rightState.connectStatus == 1)?"connected":"disconnected");
		}

		public void onMenuDown(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			// The enum value is appended by its name, for example "menu down LeftController".
			textMesh_Controller.text = "menu down " + deviceType;
		}

		public void onMenuUp(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			textMesh_Controller.text = "menu up " + deviceType.ToString();
		}

		public void onSystemDown(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			textMesh_Controller.text = "System down " + deviceType;
		}

		public void onSystemUp(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			textMesh_Controller.text = "System up " + deviceType.ToString();
		}

		public void onTriggerDown(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			textMesh_Controller.text = "Trigger down " + deviceType.ToString();
		}

		public void onTriggerUp(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			// These labels have no space before the device name, so the text reads for example
			// "Trigger upRightController".
			textMesh_Controller.text = "Trigger up" + deviceType.ToString();

		}

		public void onGripDown(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			textMesh_Controller.text = "Grip down" + deviceType.ToString();
 		}

		public void onGripUp(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			textMesh_Controller.text = "Grip up" + deviceType.ToString();
		}

		public void onTouchpadDown(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			textMesh_Controller.text = "TouchPad down" + deviceType.ToString();
		}

		public void onTouchpadUp(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			textMesh_Controller.text = "TouchPad up" + deviceType.ToString();
		}

		public void onTouchpadTouch(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			textMesh_Controller.text = "TouchPad touch" + deviceType.ToString();
		}

		public void onTouchpadRelease(ValnodexInstantNativeApi.PelvomexDeviceType deviceType)
		{
			textMesh_Controller.text = "TouchPad release" + deviceType.ToString();
		}

		public void onTouchPadPosition(ValnodexInstantNativeApi.PelvomexDeviceType deviceType, float x, float y)
		{
			// x and y are appended with default float formatting, for example "Touch x = 0.5 y =
			// -0.25 deviceTypeRightController".
			textMesh_Controller.text = "Touch x = " + x + " y = " + y + " deviceType" + deviceType.ToString();
		}

		public void onDpadLeftDown()
		{
			// The dpad handlers take no device argument and send the same text to both the HMD
			// label and the console.
			textMesh_HMD.text = "dpad left down";
			Debug.Log("dpad left down");
		}

		public void onDpadLeftUp()
		{
			textMesh_HMD.text = "dpad left up";
			Debug.Log("dpad left up");
		}

		public void onDpadRightDown()
		{
			textMesh_HMD.text = "dpad Right down";
			Debug.Log("dpad Right down");
		}

		public void onDpadRightUp()
		{
			textMesh_HMD.text = "dpad Right up";
			Debug.Log("dpad Right up");
		}

		public void onDpadDownPressed()
		{
			textMesh_HMD.text = "dpad down down";
			Debug.Log("dpad down down");
		}

		public void onDpadDownUp()
		{
			textMesh_HMD.text = "dpad down up";
			Debug.Log("dpad down up");
		}

		public void onDpadUpDown()
		{
			textMesh_HMD.text = "dpad up down";
			Debug.Log("dpad up down");
		}

		public void onDpadUpLifted()
		{
			textMesh_HMD.text = "dpad up up";
			Debug.Log("dpad up up");
		}

		public void onDpadCenterDown()
		{
			textMesh_HMD.text = "dpad center down";
			Debug.Log("dpad center down");
		}

		public void onDpadCenterUp()
		{
			textMesh_HMD.text = "dpad center up";
			Debug.Log("dpad center up");
		}
	}
}
