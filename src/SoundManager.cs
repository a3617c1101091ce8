/*
 * Plays the click or hit clip once through one AudioSource; callers reach it through the static
 * Instance set in Awake.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource audioSource;
    public AudioClip soundClick, soundHit;

    void Awake()
    {
        Instance = this;
    }

    public void PlayClick()
    {
        audioSource.PlayOneShot(soundClick);
    }

    public void PlayHit()
    {
        audioSource.PlayOneShot(soundHit);
    }
}
