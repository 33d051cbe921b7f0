/*
 * Moves a shared marker, found by name, onto this object or hides it, and stores the picked item's
 * number in phy_zenvano_036.instance.clearInt. The static fields are shared by every copy of the
 * script.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class phy_zenvano_036_ShadowImage : MonoBehaviour {

	public static bool canSetFalse;
	public static Transform biaoImageTra;

	// Use this for initialization
	void Start () {

		canSetFalse = false;
		if (GameObject.Find (Instance.Get (48564)) != null) {
			biaoImageTra = GameObject.Find (Instance.Get (48564)).transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (null == biaoImageTra) {
			biaoImageTra = GameObject.Find (Instance.Get (48564)).transform;
		}
	}

	public void BiaoShowImage(){
		if ((biaoImageTra.gameObject.activeSelf) && (biaoImageTra.position == transform.position)) {
			biaoImageTra.gameObject.SetActive (false);
			phy_zenvano_036.instance.clearInt = -1;
		} else {
			canSetFalse = false;
			StartCoroutine (Instance.Get (48583));
			biaoImageTra.position = transform.position;
			// The parent's name must parse as an integer; hiding the marker sets clearInt to -1
			// instead.
			phy_zenvano_036.instance.clearInt = int.Parse (transform.parent.name);
		}
	}

	IEnumerator SetActive(){

		yield return new WaitForEndOfFrame ();

		biaoImageTra.gameObject.SetActive (true);

		yield return new WaitForSeconds (0.3f);

		// This flag becomes true 0.3 seconds after the marker appears, and every new placement
		// resets it to false.
		canSetFalse = true;

	}

}
