/*
 * Slides two panels, Canvas1 and Canvas2, sideways across the main Canvas to switch between an
 * intro view and a text view. ShiYanMuDi starts a leftward slide and fills the ShiYanMuDi text
 * object from a loaded text asset, while BackToIntroduce starts the slide back. Update animates
 * whichever slide flag is set, and when neither is set it pins the panels according to iState.
 * Load3DScene loads the scene named by Lab3D.currentSceneName.
 */
using UnityEngine;
using UnityEngine.UI; 
using System; 

public partial class SceneIntroduce : MonoBehaviour
{
    Vector3 initPosition0, scale0; // the panel's start position and scale
    // Use this for initialization 
    void Start()
    {
        gmeCanvas0 = GameObject.Find("Canvas");
        gmeCanvas1 = GameObject.Find("Canvas1");
        gmeCanvas2 = GameObject.Find("Canvas2");

        rectTransform0 = gmeCanvas0.GetComponent<RectTransform>();
        rectTransform1 = gmeCanvas1.GetComponent<RectTransform>();
        rectTransform2 = gmeCanvas2.GetComponent<RectTransform>();
        width0 = rectTransform0.rect.width;
        height0 = rectTransform0.rect.height;
        gmeTextSYMD = GameObject.Find("ShiYanMuDi");
        rectTransformTextSYMD = gmeTextSYMD.GetComponent<RectTransform>();

        scale0 = rectTransform0.localScale; 
        initPosition0 = rectTransform0.position;
        Debug.Log("initPosition0" + initPosition0); 
    }

    // Update is called once per frame
    void Update()
    { 
        // Re-reading size, scale and position every frame keeps the one-panel offset, width0 *
        // scale0.x, correct after the canvas is resized.
        width0 = rectTransform0.rect.width;
        height0 = rectTransform0.rect.height;
        scale0 = rectTransform0.localScale;
        initPosition0 = rectTransform0.position;
         
        if(out0)
        {
            // Speed is negative for leftward motion. It grows in size until panel 1 has moved half
            // a scaled width, then shrinks, so the slide eases in and out.
            if (rectTransform1.position.x - initPosition0.x > -width0 * scale0.x / 2)
            {
                speed -= Time.deltaTime * 500;
            }
            else
            {
                speed += Time.deltaTime * 500;
            }

            // Keeps the slide at 30 or more units per frame to the left so it cannot stall or
            // reverse, e.g. -12 becomes -30.
            if (speed > -30)
            {
                speed = -30;
            }
            rectTransform1.Translate(speed, 0, 0); 
            // Panel 2 stays exactly one scaled width right of panel 1, so the two move as one
            // strip.
            rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0);

            // After panel 1 passes a full width left, panel 2 snaps onto the start position and
            // iState 1 makes the idle branch hold that layout.
            if (rectTransform1.position.x - initPosition0.x < -width0 * scale0.x)
            {
                out0 = false;
                rectTransform2.position = initPosition0;
                rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0);
                Debug.Log("??");
                iState = 1; 
            }
        }
        else if(in0)
        {
            // Mirrors the outward slide: panel 2 moves right, speed stays at 30 or more, and
            // finishing sets iState 0.
            if (rectTransform2.position.x - initPosition0.x < width0 * scale0.x / 2)
            {
                speed += Time.deltaTime * 500;
            }
            else
            {
                speed -= Time.deltaTime * 500;
            }

            if (speed < 30)
            {
                speed = 30;
            }

            rectTransform2.Translate(speed, 0, 0);
            rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0);

            if (rectTransform2.position.x - initPosition0.x > width0 * scale0.x)
            {
                in0 = false;
                rectTransform1.position = initPosition0;
                rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0);
                Debug.Log("??");
                iState = 0;
            }
        } 
        else if (iState == 0)
        { 
            // While idle, iState 0 holds panel 1 on screen with panel 2 parked to its right. The
            // value -1, set when a slide starts, matches neither idle branch.
            rectTransform1.position = initPosition0;
            rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0);
        }
        else if(iState == 1)
        {
            rectTransform2.position = initPosition0;
            rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0);
        }  

        // The text box follows panel 2's width with a 200 margin, so a width of 900 gives 700 by
        // 30; from 1000 up it stays 800 by 30.
        if (rectTransform2.rect.width < 1000)
        { 
            Rect tempRect = rectTransform2.rect;
            rectTransformTextSYMD.sizeDelta = new Vector2(tempRect.width - 200, 30); 
        }
        else
        {
            rectTransformTextSYMD.sizeDelta = new Vector2(800, 30); 
        }  
    }

    // 48566d
    public void ShiYanMuDi()
    {  
        // Zeroing speed restarts the ramp, and iState -1 stops idle pinning. The slide flag is set
        // before the asset check, so the panels move even if the text cannot load.
        out0 = true;
        speed = 0;
        iState = -1;

        if (Lab3D.astPhy_Chu_Notes == null)
        {
            Debug.LogError("astPhy_Chu_Notes is null");
            return;
        }

        string sNotes = Lab3D.astPhy_Chu_Notes.LoadAsset("48566d").ToString();
        // The text taken starts 13 characters after the start of the "---<!" marker and ends just
        // before "---EndScene".
        int iStart = sNotes.IndexOf("---<!");
        int iEnd = sNotes.IndexOf("---EndScene");
        string sText = "??????" + sNotes.Substring(iStart + 13, iEnd - iStart - 13);
        gmeTextSYMD.GetComponent<Text>().text = sText;
    }

    public void BackToIntroduce()
    { 
        // Update tests out0 before in0, so an unfinished outward slide completes before this one
        // begins.
        in0 = true;
        iState = -1;
        speed = 0;
    }

    public void Load3DScene()
    {  
        Application.LoadLevel( Lab3D.currentSceneName ); 
    }

    GameObject gmeCanvas0;
    GameObject gmeCanvas1;
    GameObject gmeCanvas2;
    RectTransform rectTransform0;
    RectTransform rectTransform1; 
    RectTransform rectTransform2;
    float width0;
    float height0;

    GameObject gmeTextSYMD;
    RectTransform rectTransformTextSYMD;

    float speed;
    bool out0 = false;
    bool in0 = false;

    /// <summary>
    /// Starting at 0 makes the idle branch show panel 1 first.
    /// </summary>
    int iState = 0;
}
