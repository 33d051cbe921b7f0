using UnityEngine;

public class phy_zenvano_060_Xiaoshuidi : MonoBehaviour
{
    private float scale;
    // Start is called before the first frame update
    void Start()
    {
        scale = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (true)
        {
            // Gravity is switched on once the x scale is 0.002 or more; a smaller drop keeps
            // growing first.
            if (transform.localScale.x >= 0.002f)
            {
                GetComponent<Rigidbody>().useGravity = true;
            }
            else
            {
                float speed = 0.2f;
                // The scale is applied before it is increased, so the first growing frame sets it
                // to 0.
                transform.localScale = new Vector3(scale, scale, scale);
                // Grows 0.2 per second, e.g. 0.01 after 0.05 s.
                scale += speed * Time.deltaTime;
            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if(phy_zenvano_060.instance.isDiye)
        {
            Destroy(this.gameObject);
            // Destroy only takes effect at the end of the frame, so the measurement updates below
            // still run.
            if (phy_zenvano_060.instance.isCeliang)
            {
                phy_zenvano_060.instance.isCreat = true;
                phy_zenvano_060.instance.scaleL += 0.01069f;
                phy_zenvano_060.instance.shuidiNum += 1;
                phy_zenvano_060.instance.zhusheqi.transform.position = new Vector3(0.6f, 0.016f, -0.2f);
                phy_zenvano_060.instance.zhusheqi.transform.eulerAngles = new Vector3(-90, 90, 0);
            }
            // Clearing the flag means only one landing is handled until it is set again.
            phy_zenvano_060.instance.isDiye = false;
        }
        else
        {
            phy_zenvano_060.instance.isDonghua = true;
        }
    }
}
