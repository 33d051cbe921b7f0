/*
 * Subscribes to the SDK's VR input events at Start and shows the name of the last event in a UI
 * Text. The four continuous move handlers also shift target along one axis by Speed times
 * Time.deltaTime, so the distance per call scales with frame time. The one-shot and button
 * handlers only change the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestInput : MonoBehaviour
{
    /// <summary>
    /// target, Speed and text are set in the Inspector. target and text must be assigned before any
    /// event fires, or the handlers fail on a null reference.
    /// </summary>
    public GameObject target;
    public float Speed;
    public Text text;

    // Start is called before the first frame update
    void Start()
    {
        // Each handler is hooked to its matching event one to one. Registration happens only here,
        // so no handler runs before Start.
        OBRORIO_Manager.VRInput.OnClick.AddListener(OnClick);
        OBRORIO_Manager.VRInput.OnDown.AddListener(OnDown);
        OBRORIO_Manager.VRInput.OnUp.AddListener(OnUp);
        OBRORIO_Manager.VRInput.OnDownStay.AddListener(OnDownStay);
        OBRORIO_Manager.VRInput.OnCancel.AddListener(OnCancel);
        OBRORIO_Manager.VRInput.OnMoveUp.AddListener(OnMoveUp);
        OBRORIO_Manager.VRInput.OnMoveDown.AddListener(OnMoveDown);
        OBRORIO_Manager.VRInput.OnMoveLeft.AddListener(OnMoveLeft);
        OBRORIO_Manager.VRInput.OnMoveRight.AddListener(OnMoveRight);
        OBRORIO_Manager.VRInput.OnMoveUpOnce.AddListener(OnMoveUpOnce);
        OBRORIO_Manager.VRInput.OnMoveDownOnce.AddListener(OnMoveDownOnce);
        OBRORIO_Manager.VRInput.OnMoveLeftOnce.AddListener(OnMoveLeftOnce);
        OBRORIO_Manager.VRInput.OnMoveRightOnce.AddListener(OnMoveRightOnce);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClick()
    {
        text.text = "Click";
    }
    public void OnDown()
    {
        text.text = "down";
    }
    public void OnUp()
    {
        text.text = "Up";
    }
    public void OnDownStay()
    {
        text.text = "DownStay";
    }
    public void OnCancel()
    {
        text.text = "OnCancel";
    }
    public void OnMoveUp()//摇杆右推
    {
        text.text = "OnMoveUp";
        // Only y changes. With Speed 2 and a 0.02 s frame, each call raises target by 0.04 units;
        // OnMoveDown lowers it by the same amount.
        target.transform.position = new Vector3(target.transform.position.x, target.transform.position.y + Speed * Time.deltaTime, target.transform.position.z);
    }
    public void OnMoveDown()//摇杆左推
    {
        text.text = "OnMoveDown";
        target.transform.position = new Vector3(target.transform.position.x, target.transform.position.y - Speed * Time.deltaTime, target.transform.position.z);
    }
    public void OnMoveLeft()//摇杆前推
    {
        text.text = "OnMoveLeft";
        // The left and right moves change only x and leave y and z as they were.
        target.transform.position = new Vector3(target.transform.position.x - Speed * Time.deltaTime, target.transform.position.y, target.transform.position.z);
    }
    public void OnMoveRight()//摇杆后推
    {
        text.text = "OnMoveRight";
        target.transform.position = new Vector3(target.transform.position.x + Speed * Time.deltaTime, target.transform.position.y, target.transform.position.z);
    }
    public void OnMoveUpOnce()//触发器右瞬间
    {
        text.text = "OnMoveUpOnce";
    }
    public void OnMoveDownOnce()//触发器左瞬间
    {
        text.text = "OnMoveDownOnce";
    }
    public void OnMoveLeftOnce()//触发器前瞬间
    {
        text.text = "OnMoveLeftOnce";
    }
    public void OnMoveRightOnce()//触发器后瞬间
    {
        text.text = "OnMoveRightOnce";
    }
}
