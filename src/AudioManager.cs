/// <summary>
/// Keeps the one AudioContent_internal that may sound at a time; a content that starts stops the
/// one held here and takes its place.
/// </summary>
public class AudioManager
{
    public static readonly AudioManager Instance = new AudioManager();

    public AudioContent_internal currentAudioContent;
}
