/*
 * Runs the tutorial as numbered steps. Each Continue call advances the step, and Rearrange shows
 * that step's translated text in the top or bottom panel. It also records the active side, which
 * cells check before accepting clicks. In steps 4 to 7 a cell is highlighted, and clicking it
 * makes TutorialCells.SetCell call Continue. The last step unlocks level 2 and opens the game
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialController : MonoBehaviour {
    public Text text_top, text_bottom;
    public GameObject image_bottom, scroll_bottom, image_top, scroll_top, next_button;
    static public TutorialController Instance;
    private Translator translator;
    /// <summary>
    /// Starts at 2, continuing the numbering after the two intro texts shown by IntroController.
    /// </summary>
    private int step = 2;
    public string side;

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

    private void TextTop() {
        image_top.SetActive(true);
        scroll_top.SetActive(true);
        image_bottom.SetActive(false);
        scroll_bottom.SetActive(false);
        // Only one panel is visible at a time, and its scroll is reset to the top so new text
        // starts at its beginning.
        scroll_top.GetComponent<ScrollRect>().normalizedPosition = new Vector2(scroll_top.GetComponent<ScrollRect>().normalizedPosition.x, 1);
    }

    private void TextBottom () {
        image_top.SetActive(false);
        scroll_top.SetActive(false);
        image_bottom.SetActive(true);
        scroll_bottom.SetActive(true);
        scroll_bottom.GetComponent<ScrollRect>().normalizedPosition = new Vector2(scroll_bottom.GetComponent<ScrollRect>().normalizedPosition.x, 1);
    }

    private void Rearrange ()
    {
        //Just lot of ifs for tutorial
        if (step == 2) {
            TextTop();
            // TutorialCellController.OnMouseDown accepts a click only while this is "top".
            side = "top";
            text_top.text = translator.Translate("three");
        }
        else if (step == 3) {
            TextBottom();
            side = "bottom";
            text_bottom.text = translator.Translate("four");
        }
        else if (step == 4)
        {
            TextTop();
            side = "top";
            text_top.text = translator.Translate("five");
            // The Next button is hidden, so the only way forward is clicking the highlighted cell.
            // The highlights come in the order (0,0), (0,1), (1,1) and (1,0).
            next_button.SetActive(false);
            TutorialCells.Instance.HighlightFirst();
        }
        else if (step == 5)
        {
            TextTop();
            side = "top";
            text_top.text = translator.Translate("six");
            TutorialCells.Instance.HighlightSecond();
        }
        else if (step == 6)
        {
            TextTop();
            side = "top";
            text_top.text = translator.Translate("seven");
            TutorialCells.Instance.HighlightThird();
        }
        else if (step == 7)
        {
            TextTop();
            side = "top";
            text_top.text = translator.Translate("eight");
            TutorialCells.Instance.HighlightFour();
        }
        else if (step == 8) {
            TextTop();
            side = "top";
            text_top.text = translator.Translate("nine");
            // After the fourth cell click, advancing returns to the Next button.
            next_button.SetActive(true);
        }
        else if (step == 9) {
            TextBottom();
            side = "bottom";
            text_bottom.text = translator.Translate("ten");
        }
        else if (step == 10) {
            TextBottom();
            side = "bottom";
            text_bottom.text = translator.Translate("eleven");
        }
        else if (step == 11) {
            PlayerPrefs.SetInt("level2", 1);
            // Raises lastunlocked only when it is below 2, so a player who has already unlocked
            // more keeps that progress.
            if (PlayerPrefs.GetInt("lastunlocked") < 2)
            {
                PlayerPrefs.SetInt("lastunlocked", 2);
            }
            // The level is set before the scene loads, so the game scene starts on level 2.
            GameController.SetLevel(2);
            SceneManager.LoadScene(Scenes.GAME);
        }
    }
}
