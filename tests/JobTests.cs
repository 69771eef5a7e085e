/*
 * Plays each job through Player's commands and checks the printed screen. The constructor clears
 * PlayerPrefs and calls Begin, so every test starts on the menu with an empty save. Expected texts
 * come through Translator, so they match whichever language is active.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job, played through the example's scenes and commands; one class, so none run in
// parallel. The music player is kept across tests, as it is across scenes.
public class JobTests {
    public JobTests () {
        // PlayerPrefs is one static dictionary shared by every test, so it is cleared before the
        // menu loads.
        PlayerPrefs.DeleteAll();
        Player.Begin();
    }

    static string Text (string key) {
        return Translator.Instance.Translate(key);
    }

    [Fact]
    public void IntroShowsOneThenTwoFromTheTopThenTheTutorial () {
        Assert.Contains(Text("one"), Player.Do("scene 4"));
        // Scrolling partway down before next means the following (scroll 1) shows that Continue
        // brought the new text back to the top.
        GameObject.Find("Text").GetComponent<ScrollRect>().normalizedPosition = new Vector2(0, 0.4f);
        Assert.Contains("(scroll 1) " + Text("two"), Player.Do("next"));
        Assert.StartsWith("[scene 5 TUTORIAL]", Player.Do("next"));
    }

    [Fact]
    public void TutorialTakesOnlyTheHighlightedClicksOnTopThenUnlocksLevel2 () {
        Assert.Contains(Text("three"), Player.Do("scene 5"));
        Assert.Contains(Text("four"), Player.Do("next"));
        string screen = Player.Do("next");
        Assert.Contains(Text("five"), screen);
        Assert.DoesNotContain("[Next]", screen);
        // Cell 1 0 is not the highlighted cell, so the click is refused and the board is
        // unchanged.
        Assert.Contains("top board *. ..  task board 00 11", Player.Do("cell 1 0"));
        // With side set to bottom, even the highlighted cell 0 0 is refused; side goes back to top
        // before the real moves.
        TutorialController.Instance.side = "bottom";
        Assert.Contains("top board *. ..", Player.Do("cell 0 0"));
        TutorialController.Instance.side = "top";
        // Each placed cell is 0 and flips its filled neighbours; empty ones stay empty
        Assert.Contains("top board 0. *.", Player.Do("cell 0 0"));
        Assert.Contains("top board 1. 0*", Player.Do("cell 0 1"));
        screen = Player.Do("cell 1 1");
        Assert.Contains("top board 1* 10", screen);
        // No Next object exists until the top board matches the task, so next is rejected.
        Assert.Contains("nothing for \"next\"", Player.Do("next"));
        screen = Player.Do("cell 1 0");
        // This click makes the top board equal the task board, so Next appears and the press
        // effect plays.
        Assert.Contains("top board 00 11  task board 00 11\n[Next]", screen);
        Assert.Contains("effects press", screen);
        Player.Do("next");
        Assert.Contains(Text("eleven"), Player.Do("next"));
        Assert.Contains("[scene 1 GAME]\nplaying level 2", Player.Do("next"));
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
        Assert.Equal(2, PlayerPrefs.GetInt("lastunlocked"));
    }

    [Fact]
    public void LevelsShowUnlockedOnesAndStartThemWithinPagesOneToThree () {
        // Levels 2 and 14 are marked unlocked in the save before the levels scene reads it.
        PlayerPrefs.SetInt("level2", 1);
        PlayerPrefs.SetInt("level14", 1);
        Player.Do("scene 2");
        Player.Do("page -1");
        Assert.Contains("page 01  levels 01 02 __ __", Player.Do("page -1"));
        Assert.Contains("page 02  levels __ 14 __", Player.Do("page 1"));
        Player.Do("page 1");
        Assert.Contains("page 03  levels __ __", Player.Do("page 1"));
        Player.Do("page -1");
        // Back on page 02, button level1 is slot 0, which is level 13 and not unlocked, so the
        // scene stays. Button level2 is slot 1, so 12 + 1 + 1 = 14, and that level starts.
        Assert.StartsWith("[scene 2 LEVELS]", Player.Do("level 1"));
        Assert.Contains("[scene 1 GAME]\nplaying level 14", Player.Do("level 2"));
    }

    [Fact]
    public void ResultShowsTheLevelAsTwoDigits () {
        // SetLevel is static, so the result scene reads it on load; 7 prints as 07.
        GameController.SetLevel(7);
        Assert.Contains("level 07", Player.Do("scene 3"));
        GameController.SetLevel(23);
        Assert.Contains("level 23", Player.Do("scene 3"));
    }

    [Fact]
    public void RussianUiCultureGivesTheRussianTexts () {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try {
            // Application.systemLanguage follows the UI culture, so setting it before each menu
            // load changes the texts loaded; finally restores the original culture.
            CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
            Assert.Contains(Resources.Load<TextAsset>("TutorialText/music_RU").text, Player.Do("scene 0"));
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            Assert.Contains("Music\nSounds\nDevelopers", Player.Do("scene 0"));
        } finally {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void OneMusicPlayerKeepsPlayingAcrossScenes () {
        // Taken before the scene loads, so Assert.Same proves the same object survived them.
        GameObject player = GameObject.FindGameObjectWithTag("MusicPlayer");
        Player.Do("scene 0");
        Assert.Contains("music players 1: music HACKERMAN FINAL", Player.Do("scene 2"));
        Assert.Same(player, GameObject.FindGameObjectWithTag("MusicPlayer"));
    }

    [Fact]
    public void OptionsTogglesMuteAndUnmuteMusicAndSounds () {
        MusicPlayer player = GameObject.FindGameObjectWithTag("MusicPlayer").GetComponent<MusicPlayer>();
        Assert.Contains("music off", Player.Do("music"));
        Assert.Contains("music HACKERMAN FINAL", Player.Do("music"));
        Player.Do("sounds");
        // PlayClick is called directly and Screen is read without Do, because Do stops the effects
        // source after every command.
        player.PlayClick();
        Assert.Contains("effects off", Player.Screen());
        Player.Do("sounds");
        player.PlayClick();
        Assert.Contains("effects press", Player.Screen());
    }
}
