/*
 * Replaces this object's Text content at start with the result of RichTextTest.AddList applied to
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextChangeSubSup : MonoBehaviour
{
    private Text text;
    void Start()
    {
        text = GetComponent<Text>();
        text.text = GetComponent<RichTextTest>().AddList(text.text);
    }
}
