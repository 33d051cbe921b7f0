/*
 * Toggles a zView connection from the keyboard: Q opens one to the default viewer, and C closes
 * the active one; IsOpen stops either key from acting twice in a row.
 */
using UnityEngine;
using zSpace.zView;

public class OpenClose : MonoBehaviour {
    ZView _zView;

    /// <summary>
    /// Set only by the key handlers below and never read back from ZView.
    /// </summary>
    bool IsOpen;

	void Start () {

        _zView = FindObjectOfType<ZView>();
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.C) && IsOpen)
        {
            _zView.CloseConnection(_zView.GetCurrentActiveConnection(), ZView.ConnectionCloseAction.None, ZView.ConnectionCloseReason.UserRequested, string.Empty);
            IsOpen = false;
        }

        if (Input.GetKeyDown(KeyCode.Q) && !IsOpen) {
            _zView.ConnectToDefaultViewer();
            IsOpen = true;
        }
        
	}

}
