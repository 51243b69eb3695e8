/*
 * Plays a clip loaded by name from the Resources sound folder as a one-shot; other scripts reach
 * it through the static instance.
 */
using UnityEngine;

public class audio : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so callers must run after it; the last instance to wake wins.
    /// </summary>
    public static audio instance;
    
    private void Awake()
    {
        instance = this;
    }

    public void playaudio(string clipname, float volum)
    {
        // One AudioSource on this object serves every call.
        AudioSource a = GetComponent<AudioSource>();
        if (a == null) a = gameObject.AddComponent<AudioSource>();
        a.volume = volum;
        a.PlayOneShot((AudioClip)Resources.Load("sound/" + clipname, typeof(AudioClip)));
    }
}
