using UnityEngine;
using UnityEngine.UI;

public class phy_zenvano_010_Camera : MonoBehaviour
{
    public static phy_zenvano_010_Camera instance;

    public Transform tanhuang;

    public Transform fangda;

    public Transform dir;

    public Camera camera;

    // Start is called before the first frame update
    void Start()
    {
        // Last enabled instance wins; other scripts reach this camera through this static field.
        instance = this;
        camera = GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        // Detail view shows while the cart is pushed (force above 0.01) or average-velocity mode
        // is on; 0.01 treats tiny leftover force as no push.
        if (phy_zenvano_010_Car.instance.isAverageVelocity == false && phy_zenvano_010_Car.instance.force <= 0.01f)
        {
            fangda.gameObject.SetActive(false);
        }
        else
        {
            fangda.gameObject.SetActive(true);
        }
    }
}
