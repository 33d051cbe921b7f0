/*
 * Keeps rows under one parent as a single-choice group: clicking a row flips its own toggle and
 * switches off every sibling's toggle, so at most one row stays on after a click.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class TableLineFile : MonoBehaviour
{
	public Toggle toggle;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		toggle.isOn = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnClick()
	{
		if (toggle.isOn)
		{
			toggle.isOn = false;
		}
		else
		{
			toggle.isOn = true;
		}
		// Every sibling must carry this component, or GetComponent returns null here; the row
		// itself is skipped so its new state survives.
		for (int i = 0; i < base.transform.parent.childCount; i++)
		{
			if (base.transform.parent.GetChild(i) != base.transform)
			{
				base.transform.parent.GetChild(i).GetComponent<TableLineFile>().toggle.isOn = false;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ToggleOnValueChange()
	{
		for (int i = 0; i < base.transform.parent.childCount; i++)
		{
			if (base.transform.parent.GetChild(i) != base.transform)
			{
				base.transform.parent.GetChild(i).GetComponent<TableLineFile>().toggle.isOn = false;
			}
		}
	}
}
