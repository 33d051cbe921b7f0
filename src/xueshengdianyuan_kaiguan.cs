/*
 * Acts as a two-position switch whose state lives in the z rotation: 0 degrees is on, with guikg
 * at 1 and zhishideng shown, and 24 is off, with guikg at 0 and zhishideng hidden. A mouse click,
 * a VR trigger press or a delayed reaction to a "grow_fire" collider flips the state, while chang
 * sets it from a named scrollbar.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class xueshengdianyuan_kaiguan : MonoBehaviour

{

	public GameObject zhishideng;

	public Scrollbar guikg;

	/// <summary>
	/// Zero means no "grow_fire" entry has happened yet; Isch marks that the delayed flip for the
	/// latest entry already ran.
	/// </summary>
	float fTimeTriggleExit;
	bool Isch;

	void Start()

	{
		// Any z angle above 20 degrees counts as the off position.
		if (transform.rotation.eulerAngles.z > 20)
		{
			zhishideng.SetActive(false);
		}
		else {

			zhishideng.SetActive(true);

		}
	}



	void Update()

	{

		// Flips once, 0.2 seconds after an entry: an entry at 5.0 flips on the first frame past
		// 5.2, then Isch blocks repeats until the next entry.
		if (Time.time - fTimeTriggleExit > 0.2f && fTimeTriggleExit != 0 && !Isch)
		{
			if (transform.rotation.eulerAngles.z > 20)
			{
				transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0);
				if (guikg)
				{
					guikg.value = 1;
				}
				zhishideng.SetActive(true);
			}
			else
			{
				transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 24);
				if (guikg)
				{
					guikg.value = 0;
				}
				zhishideng.SetActive(false);
			}

			Isch = true;

		}

		// Flips only on the frame the trigger is pressed while the ray's held object is this one.
		if (CameraMain_S.IsVR == true && ShowLine.ObjInHandforRay != null)
		{
			if (ShowLine.ObjInHandforRay == this.gameObject)
			{

				if (ShowLine.TriggerPressedThisFrame)
				{
					if (transform.rotation.eulerAngles.z > 20)
					{
						transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0);
						if (guikg)
						{
							guikg.value = 1;
						}
						zhishideng.SetActive(true);
					}
					else
					{
						transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 24);
						if (guikg)
						{
							guikg.value = 0;
						}
						zhishideng.SetActive(false);
					}

				}


			}


		}



	}

	void OnMouseDown()
	{
		if (transform.rotation.eulerAngles.z > 20)
		{
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0);
			if (guikg)
			{
				guikg.value = 1;
			}
			zhishideng.SetActive(true);
		}
		else
		{
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 24);
			if (guikg)
			{
				guikg.value = 0;
			}
			zhishideng.SetActive(false);

		}

	}
	public void chang()
	{


		GameObject target = GameObject.Find("coming");

		if (target == null)
		{
			return;
		}

		Scrollbar scrollbar = target.GetComponent<Scrollbar>();

		// Below 0.5 means off; guikg is left untouched here.
		if (scrollbar.value < 0.5)
		{
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 24);

			zhishideng.SetActive(false);
		}
		else
		{
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0);
			zhishideng.SetActive(true);

		}

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "grow_fire")
		{
			fTimeTriggleExit = Time.time;
			Isch = false;

		}

	}
}
