/*
 * When the 3D mode string equals "NVIDA 3DVSU", Start spawns a pointer prefab, and each frame
 * Update puts it under the mouse cursor. If a physics ray through the cursor hits something, the
 * pointer sits at that hit's depth and is scaled in proportion to the camera's distance from the
 * hit. Otherwise it sits at a fixed near depth at the base scale s0.
 */
using UnityEngine;

public class NVIDIAMouse : MonoBehaviour
{
    private GameObject biaojil;

    private float d0 = 0.8316615f ; 
    float s0 = 0.05f;

    private float d1;
    private float s1;


    // Start is called before the first frame update
    void Start()
    {
        
        if (Lab3D.typeOf3D == "NVIDA 3DVSU")
        {
            biaojil = Instantiate(Resources.Load("Prefabs/V_Pointer"), Vector3.zero, Quaternion.identity) as GameObject;

            d0 = 0.8316615f;
            s0 = 0.05f;
        }
        else
            return;
    }

    // Update is called once per frame
    void Update()
    {
        if (Lab3D.typeOf3D != "NVIDA 3DVSU") return;

        Ray ray1;
        Vector3 ssss;
        RaycastHit hit;


        if (Physics.Raycast(ray1 = gameObject.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit))
        {
            // Projecting the hit point to the screen gives its camera depth in z. Unprojecting the
            // cursor's x,y at that depth keeps the pointer exactly under the cursor.
            ssss = gameObject.GetComponent<Camera>().WorldToScreenPoint(hit.point);
            biaojil.transform.position = gameObject.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, ssss.z));

            d1 = Vector3.Distance(gameObject.transform.position, hit.point);

            if (d0 == 0)
            {
                return ;
            }

            // The scale grows linearly with distance. A hit at 2 × d0 gives 2 × 0.05 = 0.1.
            s1 = Mathf.Abs(d1 * s0 / d0);
           
            biaojil.transform.localScale = new Vector3(s1, s1, s1);
        }
        else
        {
            // With no hit, the pointer is placed at depth 0.82 in front of the camera.
            biaojil.transform.position = gameObject.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.82f));
            
            biaojil.transform.localScale = new Vector3(s0, s0, s0);
        }
       
    }
}
