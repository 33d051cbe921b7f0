/*
 * Drives three groups of line objects. A count of 0 hides every child of the group's container
 * except the child named KeptChildName. Counts 1 to 5 show that many leading entries of the
 * group's array and hide the rest. Other counts change nothing.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	private const string KeptChildName = "UNREADABLE_STRING";

	public void SetTopLine_R(int Num)
	{
		switch (Num)
		{
		case 0:
			// Case 0 acts on the container's children rather than the line array.
			foreach (Transform item in Top_EMP_R.transform)
			{
				if (!(item.name == KeptChildName))
				{
					item.gameObject.SetActive(value: false);
				}
			}
			break;
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			ShowFirstLines_R(TopLine_R, Num);
			break;
		}
	}

	public void SetDownLine_R(int Num)
	{
		switch (Num)
		{
		case 0:
			foreach (Transform item in Down_EMP_R.transform)
			{
				if (!(item.name == KeptChildName))
				{
					item.gameObject.SetActive(value: false);
				}
			}
			break;
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			ShowFirstLines_R(DownLine_R, Num);
			break;
		}
	}

	public void SetLiftLine_R(int Num)
	{
		switch (Num)
		{
		case 0:
			foreach (Transform item in Lift_EMP_R.transform)
			{
				if (!(item.name == KeptChildName))
				{
					item.gameObject.SetActive(value: false);
				}
			}
			break;
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			ShowFirstLines_R(LiftLine_R, Num);
			break;
		}
	}

	private void ShowFirstLines_R(GameObject[] lines, int count)
	{
		// Reads exactly five entries, so each array needs at least five; count 3 shows indices 0
		// to 2 and hides 3 and 4.
		for (int i = 0; i < 5; i++)
		{
			bool show = i < count;
			// SetActive is only called when the state would actually change.
			if (lines[i].activeSelf != show)
			{
				lines[i].SetActive(show);
			}
		}
	}
}
