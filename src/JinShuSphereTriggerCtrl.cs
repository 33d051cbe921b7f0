/*
 * Keeps this trigger object beside the JinShuQiu object while it is held, and notifies
 * phy_zenvano_018 when JinShuQiu enters the trigger. Update moves the trigger only when
 * Lab3D.mouseState is 1, JinShuQiu is on the InHand layer and its z is exactly 0. The trigger is
 * then placed 0.03 units further from x = 0 than the sphere.
 */
using UnityEngine;

public class JinShuSphereTriggerCtrl : MonoBehaviour
{
    public GameObject JinShuQiu;

    private void Start()
    {
    }
    private void Update()
    {
        if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
        {
            if (JinShuQiu.layer == LayerMask.NameToLayer("InHand"))
            {
                JinShuQiu.layer = LayerMask.NameToLayer("InHand");
            }
        }
        if (Lab3D.mouseState != 1)
        {
            return;
        }
        if (JinShuQiu.layer != LayerMask.NameToLayer("InHand"))
        {
            return;
        }
        Vector3 JinShuQiuPos = JinShuQiu.transform.position;
        if (JinShuQiuPos.z != 0f)
        {
            return;
        }
        // A sphere at x = 0.5 puts the trigger at 0.53, and at x = -0.5 it goes to -0.53. At
        // exactly x = 0 neither branch runs, so the trigger stays where it is.
        if (JinShuQiu.transform.position.x > 0f)
        {
            transform.position = new Vector3(JinShuQiu.transform.position.x + 0.03f, JinShuQiu.transform.position.y, JinShuQiu.transform.position.z);
        }
        if (JinShuQiu.transform.position.x < 0f)
        {
            transform.position = new Vector3(JinShuQiu.transform.position.x - 0.03f, JinShuQiu.transform.position.y, JinShuQiu.transform.position.z);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (Instance018.instances._phy_zenvano_018.JinShuSphereRotate)
        {
            // Colliders are matched by name, so any collider whose name equals the sphere's name
            // counts.
            if (other.name == JinShuQiu.name)
            {
                Instance018.instances._phy_zenvano_018.SphereTriggerCtrl();
            }
        }
    }
}
