/*
 * Unity component that switches the viewer device's sync-frame mode and shows its state: Start
 * reports support through apiStatus, and the Begin and End methods turn the mode on or off and
 * write the current URL to the TextMesh on this object.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Valnodex.Internal
{
	public class ValnodexSyncFrameController : MonoBehaviour
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Start()
		{
			bool supported = ValnodexViewer.Instance.GetDevice().IsSyncFrameSupported();
			// apiStatus is optional; when it is unassigned, support is still queried but not
			// shown.
			if (this.apiStatus != null)
			{
				this.apiStatus.text = "Supported: " + (supported ? "true" : "false");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSyncFrameBegin()
		{
			ValnodexViewer.Instance.GetDevice().SetEnableSyncFrame(true);
			string syncFrameUrl = this.GetSyncFrameUrl();
			Debug.Log("SetSyncFrameBegin url is empty" + syncFrameUrl);
			// This needs a TextMesh on the same GameObject, or the text assignment fails.
			base.GetComponent<TextMesh>().text = "SyncFrame URL: " + syncFrameUrl;
			Debug.Log("SetSyncFrameBegin SetEnableSyncFrame:" + ValnodexViewer.Instance.GetDevice().IsSyncFrameEnabled());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSyncFrameEnd()
		{
			ValnodexViewer.Instance.GetDevice().SetEnableSyncFrame(false);
			base.GetComponent<TextMesh>().text = "SyncFrame URL: ";
			Debug.Log("SetSyncFrameEnd SetEnableSyncFrame:" + ValnodexViewer.Instance.GetDevice().IsSyncFrameEnabled());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSyncFrameUrl()
		{
			return ValnodexViewer.Instance.GetDevice().GetSyncFrameUrl();
		}

		public TextMesh apiStatus;

	}
}
