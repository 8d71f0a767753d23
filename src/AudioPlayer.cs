/*
 * Wraps two audio sources: one plays a chosen clip on demand at a base volume, and the other
 * starts looping at Start if it is assigned.
 */
using UnityEngine;


public class AudioPlayer : MonoBehaviour
{
    public AudioSource AS;
    public AudioSource LoopAS;
    public AudioClip clip;
    public float Volumn = 1;

    void Awake()
    {
        AS.clip = clip;
        AS.volume = Volumn;
    }
    private void Start()
    {
        if(LoopAS != null)
        {
            LoopAS.Play();
        }
    }

    public void AudioPlay() { AS.Play(); }
    /// <summary>
    /// Scales the inspector base volume rather than the current one, so 0.5 always gives half of
    /// Volumn; the new volume stays for later plays.
    /// </summary>
    public void AudioPlay(float v) { AS.volume = Volumn * v; AudioPlay(); }
    public void AudioPlay(AudioClip ac) { AS.clip = ac; AudioPlay(); }
    public void AudioPlay(AudioClip ac, float v) { AS.clip = ac; AudioPlay(v); }
    public void AudioStop() { AS.Stop(); }
}
