/*
 * Returns text for a key by loading TutorialText/<key>_RU when the system language is Russian,
 * otherwise TutorialText/<key>_EN.
 */
using UnityEngine;

public class Translator : MonoBehaviour
{
    bool isRussian;
    public static Translator Instance;
    void Start()
    {
        Instance = this;
        //Checks system language
        isRussian = Application.systemLanguage == SystemLanguage.Russian;
    }

    //Translates texts
    public string Translate(string name) {
        // isRussian is set only in Start, so any call before then returns the English text.
        if (isRussian)
            return Resources.Load<TextAsset>("TutorialText/" + name + "_RU").text;
        else
            return Resources.Load<TextAsset>("TutorialText/" + name + "_EN").text;
    }

}
