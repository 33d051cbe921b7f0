using UnityEngine;

public class phy_zenvano_027_FaLaDiBall : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs every physics step while touching, so the angle is re-set to 90 each frame; a zero
    /// slider leaves it unchanged.
    /// </summary>
    public void OnTriggerStay(Collider collision)
    {

        if (collision.gameObject.name == "arfanwall")
        {
            if (phy_zenvano_027.instance.speedSlider.value > 0)
            {
                phy_zenvano_027.instance.faLaDiQ = 90f;

            }
        }

    }
}
