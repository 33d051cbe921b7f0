/*
 * Once at start, prints a message for each of three static flags not equal to 1.
 */
using UnityEngine;

public class Test_DB : MonoBehaviour
{
    public static int Is_CanvasHomeTongBu_S;

    public static int Is_LabroomSet;

    public static int Is_CanvasHomeModule_S;
	
	// Use this for initialization
	void Start () {

        // When all three are 1, an empty message prints and nothing else.
        if (Is_CanvasHomeTongBu_S == 1 && Is_LabroomSet == 1 && Is_CanvasHomeModule_S == 1)
        {
            print("");
            return;
        }
        // Checks are independent, so several messages can print together.
        if (Is_CanvasHomeModule_S != 1)
        {
            print("我尝试播放subClip.mp4 播放不到5秒就黑屏了");
        }
        if (Is_LabroomSet != 1)
        {
            print("我尝试播放start.mp4 播放不到5秒就黑屏了");
        }
        if (Is_CanvasHomeTongBu_S != 1)
        {
            print("请先完成Home的操作——从EEP库中取出Class");
        }
    }
    
    // Update is called once per frame
    void Update () {
		
	}
}
