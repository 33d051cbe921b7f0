/*
 * Holds references to a message box's title, message, images, type and optional input field.
 * ExitTiShi destroys the box, and OnDestroy then refocuses the input field if one was assigned.
 */
using UnityEngine;
using UnityEngine.UI;
public class _MessageBox_S : MonoBehaviour
{
    public GameObject gmeTitle;
    public GameObject gmeMessage;
    public GameObject gmeImageTiShi;
    public GameObject gmeImageJingZenvano;
    public InputField inputField;
    public int iType;
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnDestroy()
    {
        if (inputField != null)
        {
            inputField.ActivateInputField();
        }
    }
   public void ExitTiShi()
    {
        Destroy(this.gameObject);
    }
}
