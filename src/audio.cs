using UnityEngine;

/// <summary>
/// Plays named clips from Resources/sound; the last instance to wake becomes the shared one.
/// </summary>
public class audio : MonoBehaviour
{
    public static audio instance;
    
    private void Awake()
    {
        instance = this;
    }

    public void playaudio(string clipname, float volum)
    {
        // Adds a new AudioSource on every call, each kept on this object.
        AudioSource a = gameObject.AddComponent<AudioSource>();
        a.volume *= volum;
        a.PlayOneShot((AudioClip)Resources.Load("sound/" + clipname, typeof(AudioClip)));
    }
}
