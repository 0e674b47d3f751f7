/*
 * Plays the button-click AudioSource on request, reached through the static Instance that Awake
 * sets.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    static SoundManager instance;
    public AudioSource buttonClick;
    public static SoundManager Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
    }
    public void onButtonClick()
    {
        buttonClick.Play();
    }
}
