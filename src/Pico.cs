/*
 * Registers HandModel with ShowLine on start and copies its position, rotation and forward
 * direction into ShowLine every frame. When IsShowFps is set, it also counts frames and writes an
 * average frame rate to FpsText's TextMesh. Both fields are set in the inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pico : MonoBehaviour {

    public GameObject HandModel;
    public static Scene NowScene;
    GameObject ChoseSlider;
    bool IsChangeRo;

    void Start() {
        ShowLine.ProModel = 1;
        ShowLine.VRcontroller_obj = HandModel;
    }

    void Update() {
        PlayerInputTest();

        if (IsShowFps) {
            m_frameupdata++;
            // The average is recomputed every 0.5 seconds of real time; for example, 30 frames in
            // 0.5 seconds gives 60.
            if (Time.realtimeSinceStartup - m_lastupdatashowtime >= m_updatashowdeltatime) {
                m_fps = m_frameupdata / (Time.realtimeSinceStartup - m_lastupdatashowtime);
                m_frameupdata = 0;
                m_lastupdatashowtime = Time.realtimeSinceStartup;
            }
            // FpsText, like IsShowFps, is set in the inspector.
            FpsText.GetComponent<TextMesh>().text = m_fps.ToString("F2");
        }
    }

    /// <summary>
    /// 同步玩家位置
    /// </summary>
    void PlayerInputTest() {
        // ShowLine's static fields hold only the latest pose, overwritten each frame.
        ShowLine.VRcontroller_pos = HandModel.transform.position;
        ShowLine.VRcontroller_rot = HandModel.transform.rotation;
        ShowLine.VRcontroller_dir = HandModel.transform.forward;
    }

    public bool IsShowFps;
    public GameObject FpsText;
    float m_lastupdatashowtime = 0;
    float m_updatashowdeltatime = 0.5f;
    int m_frameupdata = 0;
    float m_fps = 0;
}
