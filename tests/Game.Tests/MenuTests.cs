/*
 * Checks the menus through Run's click, type and wait commands: the music that lives through scene
 * loads, stage and level locks read from saved Stage s:l keys, the shop's buying, toggles and
 * colour fields with their popups, the help text, where each navigation button leads, and the
 * level manager's copies of the main menu buttons.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MusicStartsOnceAndKeepsPlayingThroughSceneLoadsWithPitchReset()
    {
        Run.Start();
        AudioSource music = Run.Get<AudioSource>("Sound(Clone)");
        Assert.True(music.isPlaying);
        music.pitch = 0.8f;
        Run.Do("click btn_Play", "click btn_Back");
        Assert.Equal("MainMenu", Run.Scene);
        // Returning to the menu must not start a second music object, and the pitch is reset to 1.
        Assert.Equal(1, Run.Count("Sound(Clone)"));
        Assert.True(music.isPlaying);
        Assert.Equal(1f, music.pitch);
    }

    [Fact]
    public void SoundOffStopsAndSoundOnRestartsTheTakingTurnsClips()
    {
        Run.Start();
        AudioSource music = Run.Get<AudioSource>("Sound(Clone)");
        Run.Do("click btn_SoundOff");
        Assert.False(music.isPlaying);
        // Eleven seconds pass while the sound is off, and no clip change may start the music again
        // in that time.
        Run.Do("wait 11");
        Assert.False(music.isPlaying);
        Run.Do("click btn_SoundOn");
        Assert.True(music.isPlaying);
        // Sound on starts Musik_2; within 10.1 s Musik_1 follows, and within 12.1 s more Musik_2
        // again.
        Assert.Equal("Musik_2", music.clip.name);
        Run.Do("wait 10.1");
        Assert.Equal("Musik_1", music.clip.name);
        Run.Do("wait 12.1");
        Assert.Equal("Musik_2", music.clip.name);
    }

    [Theory]
    [InlineData(new[] { "Stage 1:2" }, "0/2")]
    [InlineData(new[] { "Stage 1:1", "Stage 1:2", "Stage 2:1" }, "2/2")]
    public void StageButtonsCountLevelsDoneOneAfterAnotherFromTheFirst(string[] done, string stage1)
    {
        Run.Start();
        foreach (string key in done) PlayerPrefs.SetInt(key, 1);
        Run.Do("click btn_Play");
        // With only Stage 1:2 saved, stage 1 shows 0/2, as counting stops at the first level not
        // done; with all three keys, stage 1 shows 2/2 and stage 2 1/1.
        Assert.Equal(stage1, Run.Progress(1));
        Assert.Equal(done.Length == 3 ? "1/1" : "0/1", Run.Progress(2));
    }

    [Fact]
    public void LevelSelectionOpensTheLevelsDoneAndTheNextAndKeepsTheRestLocked()
    {
        Run.Start();
        Run.Do("click btn_Play", "click btn_Stage (1)");
        Assert.False(Run.Get<Button>("btn_Level (2)").interactable);
        // Clicking a locked level leaves the scene as it is.
        Run.Do("click btn_Level (2)");
        Assert.Equal("MenuStage_1", Run.Scene);
        PlayerPrefs.SetInt("Stage 1:1", 1);
        Run.Do("click btn_StageAuswahl", "click btn_Stage (1)", "click btn_Level (2)");
        Assert.Equal("1_2", Run.Scene);
    }

    [Fact]
    public void StageTwoOpensOnlyOnceEveryLevelOfStageOneIsDone()
    {
        Run.Start();
        PlayerPrefs.SetInt("Stage 1:1", 1);
        Run.Do("click btn_Play", "click btn_Stage (2)");
        // One level of stage 1 is not enough: stage 2's first level opens only once Stage 1:2 is
        // saved too.
        Assert.False(Run.Get<Button>("btn_Level (1)").interactable);
        PlayerPrefs.SetInt("Stage 1:2", 1);
        Run.Do("click btn_StageAuswahl", "click btn_Stage (2)", "click btn_Level (1)");
        Assert.Equal("2_1", Run.Scene);
    }

    [Fact]
    public void BuyingTakesTheCostShowsTheToggleLocksTheButtonAndIsSaved()
    {
        Run.Start();
        PlayerPrefs.SetInt("Coins", 3);
        // Three coins are exactly enough for all three items, leaving 0 shown and saved.
        Run.Do("click btn_Shop", "click btn_BuyFarbe", "click btn_BuySprungkraft", "click btn_BuySpur");
        Assert.Equal("0", Run.Get<Text>("txt_Coins").text);
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        foreach (string item in new[] { "Farbe", "Sprungkraft", "Spur" })
        {
            Assert.NotNull(GameObject.Find("toggle_" + item));
            Assert.False(Run.Get<Button>("btn_Buy" + item).interactable);
            Assert.Equal(1, PlayerPrefs.GetInt(item));
        }
    }

    [Fact]
    public void BuyingWithTooFewCoinsShowsAPopupThatClosesAfterThreeSeconds()
    {
        Run.Start();
        Run.Do("click btn_Shop", "click btn_BuySpur");
        Assert.Null(GameObject.Find("toggle_Spur"));
        GameObject popup = GameObject.Find("Popup(Clone)");
        Assert.Equal("Canvas", popup.transform.parent.name);
        Assert.Equal("Nicht genügend Viren!", popup.GetComponentInChildren<Text>().text);
        // The popup is still there after 2.5 s and gone after 3.5 s.
        Run.Do("wait 2.5");
        Assert.True(popup);
        Run.Do("wait 1");
        Assert.False(popup);
    }

    [Fact]
    public void AcceptButtonsTurnJumpPowerAndTrailOnAndOff()
    {
        Run.Start();
        PlayerPrefs.SetInt("Sprungkraft", 1);
        PlayerPrefs.SetInt("Spur", 1);
        // Each accept click toggles its option: one click turns jump power on, two leave the trail
        // off, and the images show rechts for on and links for off.
        Run.Do("click btn_Shop", "click btn_AcceptSprungkraft", "click btn_AcceptSpur", "click btn_AcceptSpur");
        Assert.True(Shop.sprungkraftAktiviert);
        Assert.Equal("rechts", Run.Get<Image>("img_Sprungkraft").sprite.name);
        Assert.False(Shop.spurAktiviert);
        Assert.Equal("links", Run.Get<Image>("img_Spur").sprite.name);
    }

    [Fact]
    public void RgbFieldsSetTheColourAndAFieldThatIsNoNumberBecomesZeroWithAPopup()
    {
        Run.Start();
        PlayerPrefs.SetInt("Farbe", 1);
        // Each field is divided by 255: 255, 51 and 0 give (1, 0.2, 0).
        Run.Do("click btn_Shop", "type input_R 255", "type input_G 51", "type input_B 0", "click btn_SetFarbe");
        Assert.Equal(new Color(1f, 0.2f, 0f), Shop.farbe);
        Assert.Equal(Shop.farbe, Run.Get<Image>("img_Farbe").color);
        Assert.Null(GameObject.Find("Popup(Clone)"));
        // A field that is no number is set to 0 in both its text and the colour, and a popup
        // opens.
        Run.Do("type input_G grün", "click btn_SetFarbe");
        Assert.Equal("0", Run.Get<InputField>("input_G").text);
        Assert.Equal(new Color(1f, 0f, 0f), Shop.farbe);
        Assert.Equal("Bitte korrekte Werte eingeben!", GameObject.Find("Popup(Clone)").GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void HelpTextAppearsOneCharacterAtATimeAfterASecond()
    {
        Run.Start();
        Run.Do("click btn_Help", "wait 0.9");
        TextMesh text = Run.Get<TextMesh>("Text");
        // Nothing is written in the first 0.9 s.
        Assert.Equal("", text.text);
        Run.Do("wait 0.4");
        Assert.InRange(text.text.Length, 5, 9);
        // The shown text is 5 to 9 characters long 1.3 s in, and textToWrite must begin with it;
        // StartsWith takes the expected start first.
        Assert.StartsWith(text.text, Run.Get<TextFlow>("Text").textToWrite);
    }

    [Fact]
    public void EveryBackAndForwardButtonReachesItsScene()
    {
        Run.Start();
        foreach ((string button, string scene) in new[] {
            ("btn_Shop", "Shop"), ("btn_Back", "MainMenu"), ("btn_Help", "Help"), ("btn_Back", "MainMenu"),
            ("btn_Play", "Play"), ("btn_Stage (1)", "MenuStage_1"), ("btn_StageAuswahl", "Play"), ("btn_Stage (2)", "MenuStage_2"),
            ("btn_MainMenu", "MainMenu"), ("btn_Play", "Play"), ("btn_Stage (1)", "MenuStage_1"), ("btn_Level (1)", "1_1"), ("btn_Menu", "MainMenu") })
        {
            // Each button is found in the scene the step before reached, so the pairs must stay in
            // this order.
            Run.Do("click " + button);
            Assert.Equal(scene, Run.Scene);
        }
    }

    [Fact]
    public void LevelManagersMainMenuButtonsDoWhatTheMenuButtonsDo()
    {
        Run.Start();
        Run.Level1_1();
        LevelManager manager = Run.Get<LevelManager>("bg_LevelWechsel");
        AudioSource music = Run.Get<AudioSource>("Sound(Clone)");
        // The level manager's sound and menu buttons act from inside a level just as the main
        // menu's do.
        manager.btn_MainMenu_SoundOff();
        Assert.False(music.isPlaying);
        manager.btn_MainMenu_SoundOn();
        Assert.True(music.isPlaying);
        manager.btn_MainMenu_Help();
        Assert.Equal("Help", Run.Scene);
        Run.Do("click btn_Back");
        Run.Level1_1();
        Run.Get<LevelManager>("bg_LevelWechsel").btn_MainMenu_Shop();
        Assert.Equal("Shop", Run.Scene);
    }
}
