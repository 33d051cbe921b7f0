/*
 * On start, turns on the right and bottom light objects and sets the left light's intensity to 0.5
 * and the top light's to 0.75. The back light is left as it is.
 */
using UnityEngine;

public class _Light_S : MonoBehaviour
{
    public Light lightLeft;
    public Light lightRight;
    public Light lightTop;
    public Light lightBottom;
    public Light lightBack;
    // Start is called before the first frame update
    void Start()
    {
        if (true)
        {
            lightRight.gameObject.SetActive(true);
        }
        if (true)
        {
            lightBottom.gameObject.SetActive(true);
        }
        if (true)
        {
            lightLeft.intensity = 0.5f;
        }
        if (true)
        {
            lightTop.intensity = 0.75f;
        }
    }
}
