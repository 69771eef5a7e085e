/*
 * Level-select screen that shows pages of twelve level slots and reads each level's unlock flag
 * from PlayerPrefs keys "level"+n. Start caches the twelve tagged buttons and the two digit
 * renderers of each slot, then redraws the current page; ChangePage needs that caching done first.
 * Because the page is static, IsAvailable and StartLevel turn a slot index 0–11 into level number
 * slot+1+12*(page-1) without an instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements; 


public class LevelsController : MonoBehaviour {

    /// <summary>
    /// Static, so the chosen page survives reloading this scene; it stays within 1..maxPage.
    /// </summary>
    private static int currentPage = 1;
    public SpriteRenderer page1, page2;

    public Sprite[] numbers; 
    private static SpriteRenderer[] levelNumbers1, levelNumbers2;
    private GameObject[] buttonObjects; 
    private LevelButton[] buttons;

    public int levelsAmount; 
    public static int lastLevel = 36; 
    private int maxPage = 3; 


    private void Start()
    { 
        PlayerPrefs.SetInt("level1", 1);
        InitButtons();
        InitLabels();
        ChangePage(0);      
    }


    private void InitLabels()
    {
        levelNumbers1 = new SpriteRenderer[12];
        levelNumbers2 = new SpriteRenderer[12];
        for (int i = 0; i < 12; i++)
        {
            levelNumbers1[i] = GameObject.Find("lvl" + i + "b0").GetComponent<SpriteRenderer>();
            levelNumbers2[i] = GameObject.Find("lvl" + i + "b1").GetComponent<SpriteRenderer>();
        }
    }

    private void InitButtons()
    {
        buttons = new LevelButton[12]; 
        // Needs at least twelve tagged objects; the returned order decides which button serves
        // which slot.
        buttonObjects = GameObject.FindGameObjectsWithTag("LevelButton");
        for (int i = 0; i < 12; i++) {
            buttons[i] = buttonObjects[i].GetComponent<LevelButton>();
        }            
    }

    /// <summary>
    /// Flags levels 1..lastLevel as unlocked and stores lastLevel+1 under "lastunlocked".
    /// </summary>
    private void UnlockAll()
    { 
        for (int i = 1; i <= lastLevel; i++)
        { 
            PlayerPrefs.SetInt("level"+i, 1);
            PlayerPrefs.SetInt("lastunlocked", lastLevel + 1);
        }
    }


    public void ChangePage(int change)
    {
        // A move past either end is undone before returning, so nothing is redrawn.
        currentPage += change; 
        if (currentPage < 1 || currentPage > maxPage) {
            currentPage -= change;
            return;
        }
        // Tens and units of the page number, e.g. page 3 gives digits 0 and 3.
        page1.sprite = numbers[(currentPage - currentPage % 10) / 10];
        page2.sprite = numbers[currentPage % 10];
        int t = 0; 
        for (int i = 0; i < 12; i++)
        {
            // Level shown in slot i, e.g. page 2, slot 0 gives 13, drawn as 1 and 3.
            t = i + 1 + 12 * (currentPage - 1);
            if (IsAvailable(i)) 
            { 
                if (t < 10) 
                { 
                    levelNumbers1[i].sprite = numbers[0]; 
                }
                else  
                {
                    levelNumbers1[i].sprite = numbers[t / 10];
                }
                levelNumbers2[i].sprite = numbers[t % 10];
            }
            else 
            {
                // Locked slots show no digits.
                levelNumbers1[i].sprite = null;
                levelNumbers2[i].sprite = null;
            }
            buttons[i].CheckAvailable(); 
        }
    }

    public static bool IsAvailable(int slot)
    {
        // A level counts as unlocked only when its stored flag is exactly 1.
        return PlayerPrefs.GetInt("level" + (slot + 1 + 12 * (currentPage - 1))) == 1;
    }

    public static void StartLevel(int number)
    { 
        GameController.SetLevel(number + 1 + 12 * (currentPage - 1));
        SceneManager.LoadScene(Scenes.GAME);
    }

    

}
