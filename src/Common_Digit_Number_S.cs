/*
 * Drives a seven-segment style digit: Start finds seven direct children by name and stores them in
 * the Slice fields, and every frame Update calls UpdateShow, which turns each slice on or off
 * according to the character in Value. The Slice fields are filled once and then read every frame,
 * so the children must exist under those names before Start runs.
 */
using UnityEngine;

public class Common_Digit_Number_S : MonoBehaviour
{
	/// <summary>
	/// Character to show. Changing it at any time shows up on the next frame, because the display
	/// is rebuilt from this value every frame.
	/// </summary>
	public char Value;
	private GameObject Slice1;
	private GameObject Slice2;
	private GameObject Slice3;
	private GameObject Slice4;
	private GameObject Slice5;
	private GameObject Slice6;
	private GameObject Slice7;
    // Use this for initialization
	void Start ()
	{
		
		// A slice whose name matches no direct child is left null.
		Slice1 = GetChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284656));
		Slice2 = GetChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284672));
		Slice3 = GetChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284688));
		Slice4 = GetChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284704));
		Slice5 = GetChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284720));
		Slice6 = GetChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284736));
		Slice7 = GetChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(284752));
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Reapplying every frame means callers only set Value and never call UpdateShow
		// themselves.
		UpdateShow ();
	}
	/// <summary>
	/// Checks only direct children, not deeper descendants, and compares names exactly, so case
	/// matters. It returns the first match in child order, or null if no child has that name.
	/// </summary>
	private GameObject GetChild(string childName)
	{
		foreach (Transform child in gameObject.transform) {
			if (child.gameObject.name == childName) {
				return child.gameObject;
			}

		}
		return null;
	}

	void UpdateShow(){
		char tempValue = Value;
		// Each case sets all seven slices, so nothing is left over from the previous character.
		// For example, '1' lights only slices 3 and 6, '8' lights all seven, and '-' lights only
		// slice 4.
		switch(tempValue){
		case '0':
			Slice1.SetActive(true);
			Slice2.SetActive(true);
			Slice3.SetActive(true);
			Slice4.SetActive(false);
			Slice5.SetActive(true);
			Slice6.SetActive(true);
			Slice7.SetActive(true);
			break;
		case '1':
			Slice1.SetActive(false);
			Slice2.SetActive(false);
			Slice3.SetActive(true);
			Slice4.SetActive(false);
			Slice5.SetActive(false);
			Slice6.SetActive(true);
			Slice7.SetActive(false);
			break;
		case '2':
			Slice1.SetActive(true);
			Slice2.SetActive(false);
			Slice3.SetActive(true);
			Slice4.SetActive(true);
			Slice5.SetActive(true);
			Slice6.SetActive(false);
			Slice7.SetActive(true);
			break;
		case '3':
			Slice1.SetActive(true);
			Slice2.SetActive(false);
			Slice3.SetActive(true);
			Slice4.SetActive(true);
			Slice5.SetActive(false);
			Slice6.SetActive(true);
			Slice7.SetActive(true);
			break;
		case '4':
			Slice1.SetActive(false);
			Slice2.SetActive(true);
			Slice3.SetActive(true);
			Slice4.SetActive(true);
			Slice5.SetActive(false);
			Slice6.SetActive(true);
			Slice7.SetActive(false);
			break;
		case '5':
			Slice1.SetActive(true);
			Slice2.SetActive(true);
			Slice3.SetActive(false);
			Slice4.SetActive(true);
			Slice5.SetActive(false);
			Slice6.SetActive(true);
			Slice7.SetActive(true);
			break;
		case '6':
			Slice1.SetActive(true);
			Slice2.SetActive(true);
			Slice3.SetActive(false);
			Slice4.SetActive(true);
			Slice5.SetActive(true);
			Slice6.SetActive(true);
			Slice7.SetActive(true);
			break;
		case '7':
			Slice1.SetActive(true);
			Slice2.SetActive(false);
			Slice3.SetActive(true);
			Slice4.SetActive(false);
			Slice5.SetActive(false);
			Slice6.SetActive(true);
			Slice7.SetActive(false);
			break;
		case '8':
			Slice1.SetActive(true);
			Slice2.SetActive(true);
			Slice3.SetActive(true);
			Slice4.SetActive(true);
			Slice5.SetActive(true);
			Slice6.SetActive(true);
			Slice7.SetActive(true);
			break;
		case '9':
			Slice1.SetActive(true);
			Slice2.SetActive(true);
			Slice3.SetActive(true);
			Slice4.SetActive(true);
			Slice5.SetActive(false);
			Slice6.SetActive(true);
			Slice7.SetActive(true);
			break;
		case '-':
			Slice1.SetActive(false);
			Slice2.SetActive(false);
			Slice3.SetActive(false);
			Slice4.SetActive(true);
			Slice5.SetActive(false);
			Slice6.SetActive(false);
			Slice7.SetActive(false);
			break;
		// A space blanks the digit by turning every slice off.
		case ' ':
			Slice1.SetActive(false);
			Slice2.SetActive(false);
			Slice3.SetActive(false);
			Slice4.SetActive(false);
			Slice5.SetActive(false);
			Slice6.SetActive(false);
			Slice7.SetActive(false);
			break;
		// Any character without its own case lights slices 1 to 6 and leaves slice 7 off.
		default:
			Slice1.SetActive(true);
			Slice2.SetActive(true);
			Slice3.SetActive(true);
			Slice4.SetActive(true);
			Slice5.SetActive(true);
			Slice6.SetActive(true);
			Slice7.SetActive(false);
			break;
		}
	}
}
