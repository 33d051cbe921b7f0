using UnityEngine;

public class AddWaterPSctrl : MonoBehaviour
{
    public Transform WaterY;
   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // The effect follows the water surface: y = 0.2·scale + 0.2, so scale 1 puts it at 0.4. z
        // is always forced to 0.
        this.transform.position = new Vector3(this.transform.position.x, 0.2f * WaterY.localScale.y + 0.2f, 0);


    }
}
