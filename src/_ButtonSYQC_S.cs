/*
 * SetSYQC takes a string shaped "prefix.label". It shows the part after the first dot in the child
 * "Text" label. It loads the Texture2D named by the part before the dot from Resources under
 * Screenshot.ThumbnailPath, and makes it this button's Image sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class _ButtonSYQC_S : MonoBehaviour
{
    private string strSYQC;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void SetSYQC(string path)
    {
        strSYQC = path;
        Text text = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Text").GetComponent<Text>();

        Image img = gameObject.GetComponent<Image>();
        // Both Substring calls split at the first dot only: "shot01.Front.v2" shows "Front.v2" and
        // loads ThumbnailPath + "/shot01".
        text.text = path.Substring(path.IndexOf('.') + 1, path.Length - path.IndexOf('.') - 1);

        string headPath = Screenshot.ThumbnailPath + "/" + path.Substring(0, path.IndexOf('.'));

        Texture2D headtexture = (Texture2D)Resources.Load(headPath);
        img.sprite = Sprite.Create(headtexture, new Rect(0, 0, headtexture.width, headtexture.height), new Vector2(0.5f, 0.5f), 500);
    }
}
