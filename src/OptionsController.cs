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
    
}
