/*
 * Shows two translated intro texts one after another, advancing on each Continue call, then loads
 * the tutorial scene once both are passed. Start reads Translator.Instance, so the Translator must
 * have run its own Start first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IntroController : MonoBehaviour {

    public Text text;
    public ScrollRect scroll;
    static public IntroController Instance;
    private Translator translator;
    private int step;

    // Use this for initialization
    void Start () {
        Instance = this;
        translator = Translator.Instance;
        Rearrange();
    }

    public void Continue () {
        step += 1;
        Rearrange();
    }

    private void Rearrange ()
    {
        //There are two steps (texts) in this scene
        if (step==0) text.text = translator.Translate("one");
        else if (step == 1){
            text.text = translator.Translate("two");
            // Sets the vertical scroll to 1, the top, so the new text starts at its beginning
            // rather than where the first text was left.
            scroll.normalizedPosition = new Vector2(scroll.normalizedPosition.x, 1);
        }
        else SceneManager.LoadScene(Scenes.TUTORIAL);
    }
}
