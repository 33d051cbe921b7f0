using UnityEngine;

/// <summary>
/// One step that rewrites the text before it is sent to the speech service (AudioContent_internal
/// runs its Transcoders in list order). This base step leaves the text as it is.
/// </summary>
public class AudioTranscoder : MonoBehaviour
{
    public virtual string TranscodingText(string text)
    {
        return text;
    }
}
