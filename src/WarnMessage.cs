using UnityEngine;

public class WarnMessage : MonoBehaviour
{
    public float Pertime;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // When Pertime runs out, the object hides and Pertime resets to one second for its next
        // activation.
        Pertime -= Time.deltaTime;
        if (Pertime <= 0)
        {
            Pertime = 1f;
            this.gameObject.SetActive(false);
        }
    }
}
