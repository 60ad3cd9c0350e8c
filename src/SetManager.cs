/// <summary>
/// The settings: look sensitivity, and the sound and music mutes.
/// </summary>
public class SetManager
{
    public static SetManager Instance = new SetManager();

    // The settings sliders show five times this value.
    public float Sensitivity = 0.5f;
    public bool SoundMute;
    public bool MusicMute;

    public void SetButtonSound()
    {
        AudioSourceManager.Instance.soundSource.mute = SoundMute;
    }

    public void SetBackGroundMusic()
    {
        AudioSourceManager.Instance.musicSource.mute = MusicMute;
    }
}
