using UnityEngine;

public class MouseLook : MonoBehaviour
{
    private GameObject Cam;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Searches by name each frame until the head camera is found, then copies its rotation.
        if (Cam)
            gameObject.transform.rotation = Cam.transform.rotation;
        else
            Cam = GameObject.Find("Camera (head)");
    }
}
