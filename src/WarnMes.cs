using UnityEngine;

/// <summary>
/// Hides its own object one second after it becomes active.
/// </summary>
public class WarnMes : MonoBehaviour
{
    public float Pertime;
    // Start is called before the first frame update
    void Start()
    {
        Pertime = 1;
    }

    // Update is called once per frame
    void Update()
    {
        Pertime -= Time.deltaTime;
        if (Pertime <= 0 )
        {
            // Reset before hiding so the next activation counts a full second again.
            Pertime = 1;
            gameObject.SetActive(false);
        }
    }
}
