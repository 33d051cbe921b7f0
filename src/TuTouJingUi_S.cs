/*
 * Hides its own GameObject when the close handler is called; the lifecycle methods are empty.
 */
using UnityEngine;

public class TuTouJingUi_S : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnClickClose()
	{
		// Deactivating also disables this object's children until something reactivates it.
		base.gameObject.SetActive(false);
	}
}
