using UnityEngine;

/// <summary>
/// Plays the game's sound effects through the one AudioSource of its object; clips are found by
/// name.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;
    [SerializeField] private AudioClip[] clips;
    private AudioSource source;

    void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
    }

    public static void PlaySfx(string clipName)
    {
        foreach (AudioClip clip in instance.clips)
        {
            if (clip.name == clipName)
            {
                instance.source.PlayOneShot(clip);
            }
        }
    }

    /// <summary>
    /// Called every drag frame, so a playing drag sound is left running.
    /// </summary>
    public static void PlaySfxInDrag(AudioClip clip)
    {
        if (!instance.source.isPlaying)
        {
            instance.source.clip = clip;
            instance.source.Play();
        }
    }

    public static void StopSfxNow()
    {
        instance.source.Stop();
    }
}
