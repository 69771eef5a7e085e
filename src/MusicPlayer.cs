/*
 * Plays background music and short sound effects through one player object that persists across
 * scenes. The first AudioSource holds the music and the second holds effects. Mute flags come from
 * PlayerPrefs in Start and are re-read by ChangeMute after the options screen flips them.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    private AudioSource[] sources;
    private AudioClip clickSound;
    private AudioClip winSound;
    private AudioClip autisticSound;
    private AudioClip music;
    private int mutedSound;
    private int mutedMusic;
    private static MusicPlayer _instance;

    //Inits music managers and sounds
    void Awake ()
    {
        // Only the first instance is kept; a copy created when a scene holding the player loads
        // again is destroyed, so music is not doubled.
        if (!_instance)
            _instance = this;
        
        else {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(transform.gameObject);
    }
    void Start()
    {
        // GetInt gives 0 for a missing key, so music and sounds start unmuted on a first run.
        mutedSound = PlayerPrefs.GetInt("mutedsound");
        mutedMusic = PlayerPrefs.GetInt("mutedmusic");

        // Needs at least two AudioSource components on this object: index 0 for music, index 1 for
        // effects.
        sources = GetComponents<AudioSource>();
        clickSound = Resources.Load<AudioClip>("Sounds/press");
        winSound = Resources.Load<AudioClip>("Sounds/win_sound");
        autisticSound = Resources.Load<AudioClip>("Sounds/autistic_sound");
        music = Resources.Load<AudioClip>("Sounds/HACKERMAN FINAL");
        if (mutedMusic == 0 && !sources[0].isPlaying)
        {
            PlayMusic();
        }

    }

    //Play-stop music options
    public void PlayMusic()
    {
        sources[0].clip = music;
        sources[0].Play();
    }

    public void StopMusic()
    {
        sources[0].Stop();
    }

    //Checks if music was muted or unmuted
    public void ChangeMute()
    {
        // Both flags are re-read, so later effect calls also see a changed sound setting.
        mutedSound = PlayerPrefs.GetInt("mutedsound");
        mutedMusic = PlayerPrefs.GetInt("mutedmusic");
        if (mutedMusic == 1)
        {
            StopMusic();
        }
        else
        {
            if (!sources[0].isPlaying)
                PlayMusic();
        }
    }

    //Play-etc sounds options

    public void PlayClick ()
    {
        if (mutedSound == 0)
        {
            // All effects share sources[1], so starting one cuts off any effect still playing.
            sources[1].clip = clickSound;
            sources[1].Play();
        }
    }

    public void PlayWin()
    {
        if (mutedSound == 0)
        {
            sources[1].clip = winSound;
            sources[1].Play();
        }
    }

    public void PlayAutistic()
    {
        if (mutedSound == 0)
        {
            sources[1].clip = autisticSound;
            sources[1].Play();
        }
    }
}
