using UnityEngine;
using UnityEngine.UI;

public class OptionsController : MonoBehaviour {

    public Text music, sounds, developers;

    /// <summary>
    /// Needs Translator.Instance to be set before this Start runs.
    /// </summary>
    void Start () {
        music.text = Translator.Instance.Translate("music");
        sounds.text = Translator.Instance.Translate("sounds");
        developers.text = Translator.Instance.Translate("developers");
    }

    //Music and sounds toggles
    public void ToggleMusic () {
        Toggle("mutedmusic");
    }

    public void ToggleSounds () {
        Toggle("mutedsound");
    }

    // Flips the mute flag between 0 and 1 and saves it first, as ChangeMute reads it back.
    private void Toggle (string key) {
        PlayerPrefs.SetInt(key, 1 - PlayerPrefs.GetInt(key));
        GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicPlayer>().ChangeMute();
    }
    
}
