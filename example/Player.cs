/*
 * Drives the game from the console. Begin gives SceneManager one builder per build index and loads
 * the menu. Each typed line then goes through Do: Press turns it into a button press, a click sent
 * by SendMessage, or a scene load, and Screen prints the result. Screen shows the scene's number
 * and name, every active Text, sprite readouts for the levels, result and tutorial scenes, and the
 * state of the music player's two audio sources. The builders create the objects and fill the
 * fields that the controllers read, and LoadScene runs each new component's Start after building.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the Unity player's part: builds each scene's objects, loads scene 0, turns typed commands
/// into button presses and clicks, and prints the screen.
/// </summary>
public static class Player {
    /// <summary>
    /// Ten sprites named 0 to 9, shared by every scene that shows numbers, so two renderers holding
    /// digits[0] and digits[7] print as 07.
    /// </summary>
    static Sprite[] digits = Enumerable.Range(0, 10).Select(i => new Sprite { name = "" + i }).ToArray();

    /// <summary>
    /// Only a line that is exactly quit, or the end of input, stops the loop; any other line, even
    /// an unknown one, goes to Do.
    /// </summary>
    static void Main () {
        Console.WriteLine(Begin());
        for (string line; (line = Console.ReadLine()) != null && line != "quit";)
            Console.WriteLine(Do(line));
    }

    //Hands the scene builders to the engine and loads scene 0
    public static string Begin () {
        // The position in this array is the build index, so LoadScene(n) runs entry n. Indices 1
        // and 6 build nothing, so loading them leaves only the objects kept by DontDestroyOnLoad.
        SceneManager.sceneBuilders = new Action[] { Menu, () => { }, Levels, Result, Intro, Tutorial, () => { } };
        SceneManager.LoadScene(Scenes.MENU);
        return Screen();
    }

    //Carries out one typed command and returns the screen after it
    public static string Do (string line) {
        // Press runs before Screen so the printed screen shows the command's effect; a rejected
        // command still prints the screen, with a notice in front.
        string screen = (Press(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) ? "" : "nothing for \"" + line + "\" here\n") + Screen();
        // Effects are short: they have ended by the next input
        Sources()[1].Stop();
        return screen;
    }

    /// <summary>
    /// Every word after the first must parse as an int, or the command is rejected before any case
    /// runs. The when clauses then require the exact argument count and the object the command
    /// needs, so an unmatched command returns false and changes nothing.
    /// </summary>
    static bool Press (string[] words) {
        // Max covers an empty line, where words has no entries and a length of -1 would throw.
        int[] n = new int[Math.Max(words.Length - 1, 0)];
        for (int i = 1; i < words.Length; i++)
            if (!int.TryParse(words[i], out n[i - 1]))
                return false;
        // FirstOrDefault gives null for an empty line, which matches no case.
        switch (words.FirstOrDefault()) {
            case "next" when n.Length == 0 && GameObject.Find("Next"):
                // Both the intro and the tutorial build an object named Next, so the active build
                // index decides whose Continue runs.
                if (SceneManager.GetActiveScene().buildIndex == Scenes.INTRODUCTION)
                    IntroController.Instance.Continue();
                else
                    TutorialController.Instance.Continue();
                return true;
            case "cell" when n.Length == 2:
                // Each cell's column and row are worked out again from its position; with no
                // match, Click gets null and the command fails.
                return Click(Cells("Cell").FirstOrDefault(c => Column(c) == n[0] && Row(c) == n[1]));
            // n[0] squared is 1 only for 1 and -1, so a page command steps exactly one page back
            // or forward.
            case "page" when n.Length == 1 && n[0] * n[0] == 1 && GameObject.Find("Levels"):
                GameObject.Find("Levels").GetComponent<LevelsController>().ChangePage(n[0]);
                return true;
            case "level" when n.Length == 1:
                // Buttons are named level1 to level12 while their number runs 0 to 11, so "level
                // 1" clicks number 0. A button that ignores the click still counts as found.
                return Click(GameObject.Find("level" + n[0]));
            case "music" when n.Length == 0 && GameObject.Find("Options"):
                GameObject.Find("Options").GetComponent<OptionsController>().ToggleMusic();
                return true;
            case "sounds" when n.Length == 0 && GameObject.Find("Options"):
                GameObject.Find("Options").GetComponent<OptionsController>().ToggleSounds();
                return true;
            // The bounds check keeps LoadScene from indexing past the builders.
            case "scene" when n.Length == 1 && n[0] >= 0 && n[0] < SceneManager.sceneBuilders.Length:
                SceneManager.LoadScene(n[0]);
                return true;
        }
        return false;
    }

    static bool Click (GameObject target) {
        // SendMessage calls OnMouseDown on every component of the target, as a click would; a null
        // target sends nothing and reports failure.
        target?.SendMessage("OnMouseDown");
        return target != null;
    }

    public static string Screen () {
        int scene = SceneManager.GetActiveScene().buildIndex;
        // The header names the scene by reflection, using the Scenes field whose value equals the
        // build index, so index 5 prints [scene 5 TUTORIAL]. First throws if no field has that
        // value.
        var screen = new StringBuilder($"[scene {scene} {typeof(Scenes).GetFields().First(f => (int)f.GetValue(null) == scene).Name}]\n");
        foreach (Text text in Object.FindObjectsOfType<Text>()) {
            ScrollRect scroll = text.GetComponent<ScrollRect>();
            // A Text whose object also carries a ScrollRect is prefixed with its vertical scroll
            // position.
            screen.AppendLine((scroll ? "(scroll " + scroll.normalizedPosition.y + ") " : "") + text.text);
        }
        if (scene == Scenes.GAME)
            screen.AppendLine("playing level " + GameController.GetLevel());
        if (scene == Scenes.LEVELS)
            screen.AppendLine("page " + Digits("page1", "page2") + "  levels " + string.Join(" ", Enumerable.Range(0, 12).Select(i => Digits("lvl" + i + "b0", "lvl" + i + "b1"))));
        if (scene == Scenes.RESULT)
            screen.AppendLine("level " + Digits("first", "second"));
        if (scene == Scenes.TUTORIAL)
            screen.AppendLine("top board " + Board("Cell") + "  task board " + Board("Task"));
        if (GameObject.Find("Next"))
            screen.AppendLine("[Next]");
        // Counting every tagged music player makes a duplicate visible. Source 0 is reported as
        // music and source 1 as effects.
        screen.Append($"music players {GameObject.FindGameObjectsWithTag("MusicPlayer").Length}: music {Playing(Sources()[0])}, effects {Playing(Sources()[1])}");
        return screen.ToString();
    }

    static AudioSource[] Sources () {
        // Only the first object tagged MusicPlayer is read, and GetComponents returns its sources
        // in the order Menu added them.
        return GameObject.FindGameObjectWithTag("MusicPlayer").GetComponents<AudioSource>();
    }

    static string Playing (AudioSource source) {
        return source.isPlaying ? source.clip.name : "off";
    }

    //The sprites of the named renderers, _ for none
    static string Digits (params string[] names) {
        // A renderer with no sprite prints _ instead of a digit.
        return string.Concat(names.Select(name => GameObject.Find(name).GetComponent<SpriteRenderer>().sprite?.name ?? "_"));
    }

    //The cells that TutorialCells placed; the prefab itself is no cell of the board
    static GameObject[] Cells (string tag) {
        // Instantiate names clones with a (Clone) suffix, which separates the placed cells from
        // the prefab that Tutorial leaves in the scene with the same tag.
        return GameObject.FindGameObjectsWithTag(tag).Where(c => c.name.EndsWith("(Clone)")).ToArray();
    }

    //A board's sprites row by row, from the top of the screen
    static string Board (string tag) {
        // Cells are sorted top row first, then left to right, and grouped by equal y, so each row
        // becomes one word of sprite names; two rows of two give something like "*. ..".
        return string.Join(" ", Cells(tag).OrderBy(c => -c.transform.position.y).ThenBy(c => c.transform.position.x)
            .GroupBy(c => c.transform.position.y, c => c.GetComponent<SpriteRenderer>().sprite.name, (y, row) => string.Concat(row)));
    }

    //Column and row of a top-board cell from its place, as TutorialCells lays them out
    static int Column (GameObject cell) {
        // Reverses TutorialCells' layout: the x offset is removed, the rest is divided by the cell
        // pitch (cellSize times 2.28) and rounded, so a cell one pitch right of xOffset is column
        // 1.
        return (int)Math.Round((cell.transform.position.x - TutorialCells.xOffset) / (TutorialCells.cellSize * 2.28f));
    }

    static int Row (GameObject cell) {
        // Rows grow downward, so y is negated before the offset is removed, and the top row is row
        // 0.
        return (int)Math.Round((-cell.transform.position.y - TutorialCells.yOffset) / (TutorialCells.cellSize * 2.28f));
    }

    //Adds an object holding one component, as the scene's layout does
    static T Add<T> (string name, string tag = "Untagged") where T : Component, new() {
        // The tag is set before AddComponent, so the component's Awake already sees it.
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    //The scenes, by build index; a Translator comes before the scripts that read it in Start
    static void Menu () {
        // Both AudioSources are added before MusicPlayer, so they already exist when its Awake
        // runs; Sources reads them as music, then effects.
        GameObject music = new GameObject("MusicPlayer") { tag = "MusicPlayer" };
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicPlayer>();
        Add<Translator>("Translator");
        OptionsController options = Add<OptionsController>("Options");
        options.music = Add<Text>("music");
        options.sounds = Add<Text>("sounds");
        options.developers = Add<Text>("developers");
    }

    static void Levels () {
        LevelsController levels = Add<LevelsController>("Levels");
        levels.numbers = digits;
        levels.page1 = Add<SpriteRenderer>("page1");
        levels.page2 = Add<SpriteRenderer>("page2");
        for (int i = 0; i < 12; i++) {
            // The object name counts from 1 while number counts from 0, which is the offset Press
            // relies on.
            Add<LevelButton>("level" + (i + 1), "LevelButton").number = i;
            Add<SpriteRenderer>("lvl" + i + "b0");
            Add<SpriteRenderer>("lvl" + i + "b1");
        }
    }

    static void Result () {
        ResultController result = Add<ResultController>("Result");
        result.numbers = digits;
        result.firstNumber = Add<SpriteRenderer>("first");
        result.secondNumber = Add<SpriteRenderer>("second");
    }

    static void Intro () {
        Add<Translator>("Translator");
        IntroController intro = Add<IntroController>("Intro");
        intro.text = Add<Text>("Text");
        // The ScrollRect sits on the Text's own object, which is where Screen looks for it.
        intro.scroll = intro.text.gameObject.AddComponent<ScrollRect>();
        // A bare object; Press and Screen only check that it exists.
        new GameObject("Next");
    }

    static void Tutorial () {
        Add<Translator>("Translator");
        Add<Camera>("Camera", "MainCamera");
        TutorialCells cells = Add<TutorialCells>("Cells");
        TutorialCellController empty = Add<TutorialCellController>("EmptyCell", "Cell");
        // The prefab starts with its empty sprite, named with a dot. The highlight uses *, and the
        // values use the shared digits 0 and 1, so each cell prints as one character in Board.
        empty.gameObject.AddComponent<SpriteRenderer>().sprite = empty.empty = new Sprite { name = "." };
        empty.highlighted = new Sprite { name = "*" };
        empty.zero = digits[0];
        empty.one = digits[1];
        // TutorialCells gets the prefab's Transform; Instantiate clones the whole object from it,
        // components included.
        cells.emptyCellPrefab = empty.transform;
        CellController task = Add<CellController>("TaskCell", "Task");
        task.gameObject.AddComponent<SpriteRenderer>();
        task.zero = digits[0];
        task.one = digits[1];
        cells.taskCellPrefab = task.transform;
        TutorialController tutorial = Add<TutorialController>("Tutorial");
        tutorial.text_top = Add<Text>("TextTop");
        tutorial.scroll_top = tutorial.text_top.gameObject;
        tutorial.scroll_top.AddComponent<ScrollRect>();
        tutorial.text_bottom = Add<Text>("TextBottom");
        tutorial.scroll_bottom = tutorial.text_bottom.gameObject;
        tutorial.scroll_bottom.AddComponent<ScrollRect>();
        tutorial.image_top = new GameObject("ImageTop");
        tutorial.image_bottom = new GameObject("ImageBottom");
        // Named Next like the intro's object, so Press and Screen treat it the same way.
        tutorial.next_button = new GameObject("Next");
    }
}
