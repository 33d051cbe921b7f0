/*
 * Lets the user edit the IP and port stored on a TcpClient_S component, apply them, save them and
 * restart the scene. Start fills the input fields from the component. OnButtonOKClick copies the
 * fields back, calls InitSocket, writes both values to an ini file in the user's Documents folder
 * and records the click time. Update waits 0.3 s of real time after that, then destroys this
 * object and reloads the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;
public class _IP_Port_Setting_S : MonoBehaviour {
    public GameObject gmeTcpClient;
    public InputField InputFieldIP;
    public InputField InputFieldPort;
    private bool isButtonOKClick = false;
    private float fTime;
    // Use this for initialization
    void Start () {
        // If the object has no TcpClient_S component, the fields keep the text set in the
        // Inspector.
        if (gmeTcpClient.GetComponent<TcpClient_S>() != null)
        {
            InputFieldIP.text = gmeTcpClient.GetComponent<TcpClient_S>().strIP;
            InputFieldPort.text = gmeTcpClient.GetComponent<TcpClient_S>().strPort;
        }
    }
    public void OnButtonOKClick()
    {
        gmeTcpClient.GetComponent<TcpClient_S>().strIP =InputFieldIP.text;
        gmeTcpClient.GetComponent<TcpClient_S>().strPort = InputFieldPort.text;
        // The socket is re-initialised before the file is written, so the new values take effect
        // even if saving fails.
        gmeTcpClient.GetComponent<TcpClient_S>().InitSocket();

        {
            FileStream fi = null;
            StreamWriter sw = null;
            try
            {
                string strPath = string.Empty;
                strPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                // FileMode.Create replaces any earlier file, so it holds only the IP line followed
                // by the port line.
                fi = new FileStream(strPath + "\\Lab3D_Ip_Port.ini", FileMode.Create);
                sw = new StreamWriter(fi);
                //开始写入
                sw.WriteLine(gmeTcpClient.GetComponent<TcpClient_S>().strIP);
                sw.WriteLine(gmeTcpClient.GetComponent<TcpClient_S>().strPort);
                //清空缓冲区
                sw.Flush();

            }
            catch (System.Exception)
            {
                // The error is shown and swallowed, so the scene still reloads.
                Lab3D.ShowMessageBox("设置IP和端口时，写入文件发生了错误。", "Lab3D_Ip_Port.ini",0, null);

            }
            finally
            {
                //关闭流
                if (null != sw)
                {
                    sw.Close();
                }
                if (null != fi)
                {
                    fi.Close();
                }
            }
        }
        isButtonOKClick = true;
        // Real time is not affected by Time.timeScale; a click at 10.0 s triggers the reload on
        // the first frame after 10.3 s.
        fTime = Time.realtimeSinceStartup;
    }
    // Update is called once per frame
    void Update()
    {
        {
            if (isButtonOKClick)
            {
                if (Time.realtimeSinceStartup - fTime > 0.3f)
                {
                    Scene scene = SceneManager.GetActiveScene();
                    Destroy(this.gameObject);
                    SceneManager.LoadScene(scene.name);
                }
            }
        }

    }
    public void OnButtonQuitClick()
    {
        Application.Quit();
    } 

}
