using UnityEngine;

public class QuitTiShi_S : MonoBehaviour
{

    private float startTime;

    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Destroys its own object two seconds of game time after Start.
        if ((Time.time - startTime) >= 2)
        {
            Destroy(this.gameObject);
        }
    }
}
