/*
 * On-screen keyboard helpers: button hover and press callbacks recolour a key image and its child
 * Text labels. Update turns the keyboard to match ShowLine.VR_Head's rotation while isLookAt is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRKeyBoard : MonoBehaviour
{
    public static InputField InstanceIputField;
   public static bool isLookAt=true;
    /// <summary>
    /// Every child of the button must have a Text component, or the colour assignment throws.
    /// </summary>
    public void KeyBoardBtnDown(Button b)
    {
        int childCount = b.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            b.transform.GetChild(i).GetComponent<Text>().color = Color.white;
        }
        ShowLine.PassChose(gameObject, ShowLine.UIPoint);//处理点击
    }
    public void KeyBoardBtnExit(Image image)
    {
        image.GetComponent<Image>().color = Color.black;
        int childCount = image.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            image.transform.GetChild(i).GetComponent<Text>().color = new Color(0, 255, 255, 255);
        }
    }
    public void KeyBoardBtnEnter(Image image)
    {
        image.GetComponent<Image>().color = Color.white;
        int childCount = image.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            image.transform.GetChild(i).GetComponent<Text>().color = Color.white;
        }
    }
    // Use this for initialization
    void Start()
    {
        // isLookAt is static and shared by every keyboard instance, and each instance's Start
        // turns facing back on.
        isLookAt = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (isLookAt)
        {
            if (ShowLine.VR_Head)
                transform.rotation = ShowLine.VR_Head.transform.rotation;
        }
    }
}
