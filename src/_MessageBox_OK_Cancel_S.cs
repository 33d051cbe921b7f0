using UnityEngine;
using UnityEngine.UI;

public class _MessageBox_OK_Cancel_S : MonoBehaviour
{
    /// <summary>
    /// Public fields are set in the Inspector; nothing in this class reads or changes them.
    /// </summary>
    public GameObject gmeTitle, gmeMessage, gmeImageTiShi, gmeImageJingZenvano;
    //获取输入框组件
    public InputField inputField;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
