/*
 * Drives GUIManager's buttons through the example host: it loads scenes with Program.LoadLevel
 * plus a frame and sends clicks, key presses, waits and value changes through Program.Command. It
 * then asserts on GUIManager's objects and texts, on saved PlayerPrefs and on GameManager's state.
 * Prefs, the frame loop, the clock, the application flags and Console are all static, so the
 * assembly attribute runs the tests one at a time. Calls that only print, such as ads, shooting
 * and links, are checked by counting captured output lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using States = GameManager.MainStates;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job through GUIManager, in scenes loaded by the example as the player loads them.</summary>
public class GUIManagerTests
{
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with no saved prefs, the quit
    /// flag down and its own captured output. The clock, Time.timeScale and the last loaded scene
    /// carry over.
    /// </summary>
    public GUIManagerTests()
    {
        PlayerPrefs.DeleteAll();
        Application.quitting = false;
        Console.SetOut(output);
    }

    static GUIManager Gui
    {
        get { return GUIManager.Instance; }
    }

    static States State
    {
        get { return GameManager.Instance.mainstate; }
    }

    /// <summary>
    /// Awake runs as each component is added, and the frame that follows runs Start, so scene-start
    /// work is done before the test looks.
    /// </summary>
    static void Load(int level)
    {
        Program.LoadLevel(level);
        Program.Frame();
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>
    /// Counts captured lines that begin with the prefix, over all output since this test's
    /// constructor.
    /// </summary>
    int Printed(string line)
    {
        return output.ToString().Split('\n').Count(l => l.StartsWith(line));
    }

    [Fact]
    public void SceneStartResetsTimeAndReopensGun1WithTheMissionsOnce()
    {
        // Both are seeded to check that scene start uses up "next", reopening the gun panel with
        // its modes and missions, and clears "BOOM".
        PlayerPrefs.SetInt("next", 1);
        PlayerPrefs.SetInt("BOOM", 1);
        // Set to 0 so that the assertion proves scene start restores it.
        Time.timeScale = 0;
        Load(1);
        Assert.Equal(1, Time.timeScale);
        // -1 is SleepTimeout.NeverSleep.
        Assert.Equal(-1, Screen.sleepTimeout);
        Assert.Equal(States.GUN1, State);
        Assert.True(Gui.Gun1Obj.activeSelf && Gui.ModeSelectPanel.activeSelf && Gui.SubmissionsPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("next"));
        Assert.Equal(0, PlayerPrefs.GetInt("BOOM"));
        Assert.Equal(0, Gui.missionnum);
        // Scene 9 is "mission 6" in Program.Levels, and missionnum is expected to hold the loaded
        // build index; it was 0 in the menu.
        Load(9);
        Assert.Equal(9, Gui.missionnum);
    }

    [Fact]
    public void SceneStartTopsUpABalanceOf50OrLess()
    {
        // 50 is the edge: a balance of 50 is raised to 100, while 51 is kept. A fresh balance of 0
        // is topped up too, which is why other tests expect "100" on coin labels.
        PlayerPrefs.SetInt("Totalcoins", 50);
        Load(1);
        Assert.Equal(100, PlayerPrefs.GetInt("Totalcoins"));
        PlayerPrefs.SetInt("Totalcoins", 51);
        Load(1);
        Assert.Equal(51, PlayerPrefs.GetInt("Totalcoins"));
    }

    [Fact]
    public void MenuButtonsShowTheirPanelAloneAndFillTheCoins()
    {
        PlayerPrefs.SetInt("Totalcoins", 300);
        Load(1);
        Assert.True(Gui.mainMenuObj.activeSelf);
        Assert.Equal("300", Gui.coins.text);
        Assert.Equal("300", Gui.Ingamecoins.text);
        // Each click must switch the state, show its panel, hide the panel of the click before it
        // and fill that panel's coin label, so the order of the rows matters.
        var buttons = new (string click, States state, GameObject panel, Text coins)[]
        {
            ("OnPlay", States.GUN1, Gui.Gun1Obj, Gui.huntingcoins),
            ("OnModern", States.GUN2, Gui.Gun2Obj, Gui.Moderncoins),
            ("OnDelta", States.GUN3, Gui.Gun3Obj, Gui.Deltacoins),
            ("OnVictor", States.GUN4, Gui.Gun4Obj, Gui.Victorcoins),
            ("OnTAR", States.GUN5, Gui.Gun5Obj, Gui.TARcoins),
            ("OnHunting", States.GUN1, Gui.Gun1Obj, Gui.huntingcoins),
            ("OnHowToPlay", States.HOWTOPLAY, Gui.howToPlayObj, Gui.howtoplaycoins),
            ("OnOptions", States.OPTIONS, Gui.OptionsObj, Gui.Optionscoins),
            ("OnRecords", States.RECORD, Gui.RecordObj, Gui.Recordcoins),
            ("BackTOMenu", States.MENU, Gui.mainMenuObj, Gui.coins),
        };
        GameObject previous = Gui.mainMenuObj;
        foreach (var button in buttons)
        {
            Run(button.click);
            Assert.Equal(button.state, State);
            Assert.True(button.panel.activeSelf, button.click);
            Assert.False(previous.activeSelf, button.click);
            Assert.Equal("300", button.coins.text);
            previous = button.panel;
        }
    }

    [Fact]
    public void BackKeyMakesOneChangeAPress()
    {
        Load(1);
        // The state is forced before each press, so each pair checks one transition alone. The
        // last pair leaves the pause panel shown.
        var presses = new (States from, States to)[]
        {
            (States.MENU, States.QUIT), (States.QUIT, States.MENU), (States.GUN1, States.MENU), (States.GUN2, States.MENU),
            (States.GUN3, States.MENU), (States.GUN4, States.MENU), (States.GUN5, States.MENU), (States.MISSION, States.GUN1),
            (States.HOWTOPLAY, States.MENU), (States.OPTIONS, States.MENU), (States.RECORD, States.MENU), (States.GAME, States.PAUSE),
        };
        foreach (var press in presses)
        {
            GameManager.Instance.mainstate = press.from;
            Run("escape");
            Assert.Equal(press.to, State);
            if (press.to == States.QUIT)
            {
                Assert.True(Gui.quitObj.activeSelf);
            }
        }
        Assert.True(Gui.pauseObj.activeSelf);
        // 100 is the scene-start top-up of the fresh 0 balance.
        Assert.Equal("100", Gui.Pausecoins.text);
    }

    [Fact]
    public void BuyingAGunNeedsItsPriceAndHidesItsButton()
    {
        Load(1);
        var guns = new (string buy, int price, string key, GameObject success, GameObject fail, GameObject button)[]
        {
            ("BuyModern", 1000, "ModernLock", Gui.ModernSuccess, Gui.ModernFail, Gui.buyModern),
            ("BuyDelta", 5000, "DeltaLock", Gui.DeltaSuccess, Gui.DeltaFail, Gui.buyDelta),
            ("BuyVictor", 10000, "VictorLock", Gui.VictorSuccess, Gui.VictorFail, Gui.buyVictor),
            ("BuyTAR", 15000, "TARLock", Gui.TARSuccess, Gui.TARFail, Gui.buyTAR),
        };
        foreach (var gun in guns)
        {
            // One coin short must fail without charging or marking the gun owned. The exact price
            // must then succeed, leaving 0 coins, a 1 under the gun's key and its buy button
            // hidden.
            PlayerPrefs.SetInt("Totalcoins", gun.price - 1);
            Run(gun.buy);
            Assert.True(gun.fail.activeSelf && !gun.success.activeSelf && gun.button.activeSelf, gun.buy);
            Assert.Equal(0, PlayerPrefs.GetInt(gun.key));
            Assert.Equal(gun.price - 1, PlayerPrefs.GetInt("Totalcoins"));
            PlayerPrefs.SetInt("Totalcoins", gun.price);
            Run(gun.buy);
            Assert.Equal(0, PlayerPrefs.GetInt("Totalcoins"));
            Assert.Equal(1, PlayerPrefs.GetInt(gun.key));
            Assert.True(gun.success.activeSelf && !gun.button.activeSelf, gun.buy);
        }
    }

    [Fact]
    public void EquippingAnOwnedGunSavesItAndOpensTheModes()
    {
        foreach (string key in new[] { "ModernLock", "DeltaLock", "VictorLock", "TARLock" })
        {
            PlayerPrefs.SetInt(key, 1);
        }
        // 4 keeps Survival locked. The value is raised to 5 after loading, with no reload, and the
        // loop expects the new value to apply.
        PlayerPrefs.SetInt("Unlocked", 4);
        Load(1);
        Run("EquipGun1");
        Assert.True(Gui.SurvivalLocked.activeSelf);
        PlayerPrefs.SetInt("Unlocked", 5);
        for (int gun = 1; gun <= 5; gun++)
        {
            // Re-shown each time so that the last assertion proves this equip hid it.
            Gui.SurvivalLocked.SetActive(true);
            Run("BackToGuns");
            Assert.False(Gui.ModeSelectPanel.activeSelf);
            Run("EquipGun" + gun);
            Assert.Equal(gun - 1, PlayerPrefs.GetInt("CurrentGun"));
            Assert.True(Gui.ModeSelectPanel.activeSelf);
            Assert.False(Gui.SurvivalLocked.activeSelf);
        }
    }

    [Fact]
    public void EquippingAGunNotOwnedShowsItsNoticeUntilItsTimer()
    {
        Load(1);
        foreach (var (gun, notice) in new[] { (2, Gui.notpurchasedModern), (3, Gui.notpurchasedDelta), (4, Gui.notpurchasedVictor), (5, Gui.notpurchasedTAR) })
        {
            // EquipGun's own frame and the 11 frames of "wait 1.1" put the clock 1.2 s past the
            // click. The notice must still be up then and gone after one more 0.1 s frame.
            Run("EquipGun" + gun, "wait 1.1");
            Assert.True(notice.activeSelf);
            Run("wait 0.1");
            Assert.False(notice.activeSelf);
        }
        Assert.False(Gui.ModeSelectPanel.activeSelf);
        // The default -1 tells "never saved" apart from 0, the first gun.
        Assert.Equal(-1, PlayerPrefs.GetInt("CurrentGun", -1));
    }

    [Fact]
    public void MissionListLiftsTheUnlockedCoversAndPicksTheScene()
    {
        // With 3 unlocked, the first three covers must be lifted and the fourth kept.
        PlayerPrefs.SetInt("Unlocked", 3);
        Load(1);
        Run("OnPlay", "EquipGun1", "OnMissionsMode");
        Assert.True(Gui.SubmissionsPanel.activeSelf);
        Assert.Equal(new[] { false, false, false, true }, Gui.Locked.Take(4).Select(cover => cover.activeSelf));
        for (int mission = 1; mission <= 12; mission++)
        {
            Run("SubMission" + mission);
            Assert.True(Gui.MissionDescriptionPanel.activeSelf);
            Assert.Equal("MISSION " + mission, Gui.MissionHeading.text);
            // Mission n is scene n + 3 in Program.Levels, since "mission 1" has index 4.
            Assert.Equal(mission + 3, Gui.missionnum);
            Run("BackFromDescription");
            Assert.False(Gui.MissionDescriptionPanel.activeSelf);
        }
        Run("SizeIncreaseMission", "SizeIncreaseSurvival");
        Assert.Equal(1.5f, Gui.MissionBtn.transform.localScale.y);
        Assert.Equal(1.5f, Gui.SurvivalBtn.transform.localScale.z);
        Run("SizeDecreaseMission", "SizeDecreaseSurvival");
        Assert.Equal(1f, Gui.MissionBtn.transform.localScale.x);
        Assert.Equal(1f, Gui.SurvivalBtn.transform.localScale.x);
        Run("BackfromMissions");
        Assert.False(Gui.SubmissionsPanel.activeSelf || Gui.ModeSelectPanel.activeSelf);
        Assert.Equal(States.GUN1, State);
        Run("MissionToLoad");
        // The last choice, SubMission12, picked scene 15, "mission 12".
        Assert.Equal(15, Application.loadedLevel);
    }

    [Fact]
    public void SurvivalOpensTheMapsAndMap2IsBoughtOnce()
    {
        PlayerPrefs.SetInt("Totalcoins", 20000);
        // Preset to 2 so that the check after OnSurvival proves it resets to map 1.
        PlayerPrefs.SetInt("CurrentMap", 2);
        Load(1);
        Run("OnPlay", "EquipGun1", "OnSurvival");
        Assert.Equal(States.MISSION, State);
        Assert.True(Gui.missionObj.activeSelf);
        Assert.False(Gui.ModeSelectPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentMap"));
        Run("onNextMap");
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentMap"));
        Assert.True(Gui.map2.activeSelf && Gui.map2Name.activeSelf && Gui.PrevBTN.activeSelf && Gui.BuyMapBTN.activeSelf);
        Assert.False(Gui.map1.activeSelf || Gui.map1Name.activeSelf || Gui.nextBTN.activeSelf);
        Run("BuyMap");
        // All 20000 coins are spent, so map 2 is expected to cost exactly that. The second BuyMap,
        // at 0 coins, must show the not-enough notice.
        Assert.Equal(0, PlayerPrefs.GetInt("Totalcoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("MapLocked"));
        Assert.False(Gui.BuyMapBTN.activeSelf);
        // BuyMap's frame and 6 waiting frames put the clock 0.7 s past the click with the notice
        // up; one more frame, at 0.8 s, must hide it.
        Run("BuyMap", "wait 0.6");
        Assert.True(Gui.notenufMap.activeSelf);
        Run("wait 0.1");
        Assert.False(Gui.notenufMap.activeSelf);
        Run("onPrevMap", "onNextMap");
        Assert.False(Gui.BuyMapBTN.activeSelf);
        Run("onPrevMap");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentMap"));
        Assert.True(Gui.map1.activeSelf && Gui.map1Name.activeSelf && Gui.nextBTN.activeSelf);
        Assert.False(Gui.map2.activeSelf || Gui.map2Name.activeSelf || Gui.PrevBTN.activeSelf || Gui.BuyMapBTN.activeSelf);
        Run("OnStartMission");
        // Map 1 starts scene 2, "myScene".
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void StartMissionLoadsMap2OnlyOncePaid()
    {
        Load(1);
        GUIManager menu = Gui;
        Run("onNextMap", "OnStartMission");
        // The same GUIManager instance shows that no scene was loaded for the unpaid map 2.
        Assert.Same(menu, Gui);
        PlayerPrefs.SetInt("MapLocked", 1);
        Run("BackTOMenu", "OnPlay", "OnSurvival", "OnStartMission");
        // Once paid, map 2 starts scene 3, "scene2".
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void PlayingShowsTheKillsFiresAndPauses()
    {
        // GunHanddle.Shoot prints the saved index 2 as gun 3.
        PlayerPrefs.SetInt("CurrentGun", 2);
        Load(2);
        Assert.True(Gui.gameHUDObj.activeSelf);
        Run("set energymenager.currentkills 4", "onShoot");
        Assert.Equal("4", Gui.Kills.text);
        Assert.Equal(1, Printed("GunHanddle.Shoot: gun 3"));
        // Pause's frame plus 6 waiting frames (0.7 s) must pass with no ad request; the next
        // frame, at 0.8 s, must bring exactly one.
        Run("OnPause", "wait 0.6");
        Assert.Equal(States.PAUSE, State);
        Assert.True(Gui.pauseObj.activeSelf && !Gui.gameHUDObj.activeSelf);
        Assert.Equal(0, Printed("AdsManager"));
        Run("wait 0.1");
        Assert.Equal(1, Printed("AdsManager"));
        // Forced to 0 so OnResume is seen to restore it.
        Time.timeScale = 0;
        Run("OnResume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Gui.gameHUDObj.activeSelf);
        Run("OnPause", "StartLevel");
        Assert.Equal(States.GAME, State);
        Assert.True(Gui.gameHUDObj.activeSelf);
        GUIManager played = Gui;
        // A reload builds a new GUIManager, so a different instance proves that level 2 was loaded
        // again.
        Run("OnRestart");
        Assert.NotSame(played, Gui);
        Assert.Equal(2, Application.loadedLevel);
        Run("OnQuitInGame");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void GameOverRecordsANewBestAndShowsTheKillScreen()
    {
        PlayerPrefs.SetInt("bestkills", 5);
        Load(2);
        // 6 kills beat the saved best of 5, so the record is raised, and "what" 2 picks the kill
        // screen.
        Run("set energymenager.currentkills 6", "set GUIManager.what 2", "GameOver");
        Assert.Equal(6, PlayerPrefs.GetInt("bestkills"));
        Assert.Equal("100", Gui.GameOvercoins.text);
        Assert.Equal(States.GAMEOVERKILL, State);
        Assert.True(Gui.KillgameOverObj.activeSelf);
        Assert.Equal("6", Gui.killEnd1.text);
        Assert.Equal("100", Gui.Moderncoins.text);
        // GameOver's frame and 8 waiting frames (0.9 s) must have brought exactly one ad request.
        Run("wait 0.8");
        Assert.Equal(1, Printed("AdsManager"));
    }

    [Fact]
    public void GameOverKeepsABetterRecordAndPicksTheScreen()
    {
        PlayerPrefs.SetInt("bestkills", 5);
        // The lambdas defer reading because each Load builds new GUIManager objects. "what" 1
        // gives the fill screen, 0 with BOOM 1 the bomber screen, and 0 with BOOM 0 keeps the game
        // running.
        var cases = new (int what, int boom, States state, Func<GameObject> screen, Func<Text> kills, Func<Text> coins)[]
        {
            (1, 1, States.GAMEOVERFILL, () => Gui.FillgameOverObj, () => Gui.killEnd2, () => Gui.Deltacoins),
            (0, 1, States.GAMEOVERBBOMBER, () => Gui.BombergameOverObj, () => Gui.killEnd3, () => Gui.Victorcoins),
            (0, 0, States.GAME, () => Gui.gameHUDObj, () => Gui.Kills, () => Gui.Ingamecoins),
        };
        foreach (var c in cases)
        {
            Load(2);
            // Set after loading, because scene start clears BOOM.
            PlayerPrefs.SetInt("BOOM", c.boom);
            Run("set energymenager.currentkills 4", "set GUIManager.what " + c.what, "GameOver");
            Assert.Equal(c.state, State);
            Assert.True(c.screen().activeSelf);
            Assert.Equal("4", c.kills().text);
            Assert.Equal("100", c.coins().text);
        }
        // 4 kills never beat 5, so the record stays.
        Assert.Equal(5, PlayerPrefs.GetInt("bestkills"));
    }

    [Fact]
    public void MissionCompleteShowsItsScreenAndNextMissionReopensTheList()
    {
        Load(4);
        // Scene 4 is mission 1. The saved count defaults to 1, and completing the mission must
        // save 2.
        Run("set energymenager.currentkills 3", "MissionComplete");
        Assert.Equal(2, PlayerPrefs.GetInt("Unlocked"));
        Assert.Equal(States.MISSIONCOMPLETE, State);
        Assert.True(Gui.MissionCompleteObj.activeSelf && !Gui.gameHUDObj.activeSelf);
        Assert.Equal("3", Gui.missionKills.text);
        Assert.Equal("100", Gui.missionCoins.text);
        Run("wait 2");
        // Two ad requests are expected within the 2.1 s after the click.
        Assert.Equal(2, Printed("AdsManager"));
        Run("OnNextMission");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(States.GUN1, State);
        Assert.True(Gui.SubmissionsPanel.activeSelf);
        // With 2 unlocked, the first two covers are lifted and the third is kept.
        Assert.Equal(new[] { false, false, true }, Gui.Locked.Take(3).Select(cover => cover.activeSelf));
    }

    [Fact]
    public void MissionCompleteRaisesTheUnlockedCountAndNeverLowersIt()
    {
        for (int scene = 4; scene <= 15; scene++)
        {
            PlayerPrefs.SetInt("Unlocked", 3);
            Load(scene);
            Run("MissionComplete");
            // The count starts at 3 each time, and scene s is mission s - 3. Completing it may
            // raise the count to s - 2, the next mission. For scene 4 that gives 2, below 3, so 3
            // stays; scene 15, the last mission, also leaves 3.
            Assert.Equal(scene == 4 || scene == 15 ? 3 : scene - 2, PlayerPrefs.GetInt("Unlocked"));
        }
    }

    [Fact]
    public void ControlsSaveTiltOrTouchAndOptionsShowsTheSavedOne()
    {
        Load(1);
        Run("OnOptions");
        // With no saved choice, touch is shown. OnTilt saves 0, and the reload proves that Options
        // shows the saved choice.
        Assert.True(Gui.OptionsObj.activeSelf && Gui.TouchButton.activeSelf && !Gui.TiltButton.activeSelf);
        Run("OnTilt");
        Assert.Equal(0, PlayerPrefs.GetInt("Controls"));
        Assert.True(Gui.TiltButton.activeSelf && !Gui.TouchButton.activeSelf);
        Load(1);
        Run("OnOptions");
        Assert.True(Gui.TiltButton.activeSelf && !Gui.TouchButton.activeSelf);
        Run("OnTOuch");
        Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
        Assert.True(Gui.TouchButton.activeSelf && !Gui.TiltButton.activeSelf);
    }

    [Fact]
    public void RecordsShowTheBestKillsAndTheCoins()
    {
        PlayerPrefs.SetInt("bestkills", 9);
        PlayerPrefs.SetInt("Totalcoins", 300);
        Load(1);
        Run("OnRecords");
        Assert.True(Gui.RecordObj.activeSelf);
        Assert.Equal("9", Gui.KillOnRecord.text);
        Assert.Equal("300", Gui.CoinOnRecord.text);
    }

    [Fact]
    public void QuitEndsTheApplication()
    {
        Load(1);
        Run("OnQuit");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void FreeCoinsAskForAnAdAndBackinMenuClosesTheNotices()
    {
        Load(1);
        // ShowUnityAdmobHeyzap prints once and shows NoInternet. NoAd is shown by hand so that
        // backinMenu is seen to hide both.
        Run("GetFreeCoins");
        Assert.Equal(1, Printed("AdsManager"));
        Gui.NoAd.SetActive(true);
        Run("backinMenu");
        Assert.False(Gui.NoInternet.activeSelf || Gui.NoAd.activeSelf);
    }

    [Fact]
    public void LinksOpenTheirUrlAndShareHandsOnTitleAndUrl()
    {
        Load(1);
        // The rest of the openApp line becomes its argument. One more OpenURL line must come from
        // the other two commands, and one share line must be printed.
        Run("openApp https://example.com/app", "MoreApps", "share");
        Assert.Equal(1, Printed("Application.OpenURL: https://example.com/app"));
        Assert.Equal(2, Printed("Application.OpenURL: https://"));
        Assert.Equal(1, Printed("SocialNetworks.ShareURL: "));
    }
}
