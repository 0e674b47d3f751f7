/*
 * Drives the game's menus and in-game screens from GameManager.Instance.mainstate. The public
 * handlers mostly set that state, and Update, which runs every frame, shows the one panel that
 * matches it and hides the others. Progress and purchases are kept in PlayerPrefs rather than in
 * fields: the coin balance under Totalcoins, owned guns and the second map as flag keys set to 1,
 * the chosen gun and map, best kills, and the count of unlocked missions. Mission N is loaded as
 * scene N+3, and in that scene Start reads the index back into missionnum so MissionComplete can
 * raise the unlock count. OnNextMission reloads scene 1 with a next flag, and Start uses that flag
 * to open the mission list directly.
 */
using UnityEngine;
using UnityEngine.UI;


public class GUIManager : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance. Awake overwrites it, so static callers reach the most recently
    /// awakened GUIManager, and the field stays null until one has awoken.
    /// </summary>
    static GUIManager instance;
    public GameObject headshot,watchbomber;
    /// <summary>
    /// Coin labels, one per screen. Most are filled from coinss when their screen opens, while
    /// Ingamecoins and coins are rewritten every frame in Update.
    /// </summary>
    public Text howtoplaycoins,Recordcoins,Optionscoins,Quitcoins,GameOvercoins,Pausecoins,Missioncoins,huntingcoins,Moderncoins,Deltacoins,Victorcoins,TARcoins,Ingamecoins,coins,coins1;
    public Text Kills,KillOnRecord,CoinOnRecord,killEnd1,killEnd2, killEnd3, Ammo,Magzines;
    /// <summary>
    /// Cached copy of the saved Totalcoins value, refreshed in every Update. A handler that changes
    /// the balance sees the old value here until the next frame, so the Buy methods read
    /// PlayerPrefs directly for their own labels.
    /// </summary>
    public int coinss;
    public GameObject AmmoFail;
    public GameObject mainMenuObj;
	public GameObject gameHUDObj,Gun1Obj,Gun2Obj,Gun3Obj,Gun4Obj,Gun5Obj;
	public GameObject pauseObj,missionSelectionObj,missionObj,MissionCompleteObj;
	public GameObject BombergameOverObj,KillgameOverObj,FillgameOverObj;
    public GameObject howToPlayObj,OptionsObj,RecordObj,quitObj,notpurchasedDelta,notpurchasedModern,notpurchasedVictor,notpurchasedTAR;
    public GameObject buyModern,buyDelta,buyVictor,buyTAR;
    public GameObject ModernSuccess, DeltaSuccess, VictorSuccess, TARSuccess,ModernFail, DeltaFail, VictorFail, TARFail;
    public GameObject healthSlider,TiltButton,TouchButton,Bomb;
    public GameObject nextBTN, PrevBTN, map1, map2, map1Name, map2Name,BuyMapBTN,TrooperAlert,NoInternet,NoAd,notenufMap,buyAMO;
    //missions
    public GameObject SubmissionsPanel, ModeSelectPanel; 
    /// <summary>
    /// Lock overlays for the mission buttons, indexed from 0. OnMissionsMode hides the first
    /// Unlocked entries, so the array needs at least as many entries as the highest unlock count,
    /// which is 12 when set by MissionComplete.
    /// </summary>
    public GameObject[] Locked;
    public GameObject SurvivalLocked;
    public GameObject MissionDescriptionPanel;
    public Text MissionHeading, MissionDescription;
    public Text missionKills, missionCoins;
    public int UnlockedMissions;
    private float panelTime = 0;
    /// <summary>
    /// what picks the game-over screen in GameOver: 1 for the fill screen and 2 for the kill
    /// screen. missionnum is a mission scene's build index; the SubMission methods set it for
    /// MissionToLoad, and Start sets it inside a mission scene for MissionComplete.
    /// </summary>
    public int what, missionnum;
    public GameObject MissionBtn,SurvivalBtn;

    public GameObject left,right;
    /// <summary>
    /// Static access point for other components. It returns the field set in Awake and does no
    /// lookup of its own.
    /// </summary>
    public static GUIManager Instance
    {
        get { return instance; }
    }
    void Awake()
	{
		// Time.timeScale is global and carries across scene loads, so without this reset a scene
		// entered after the speed was changed elsewhere would keep that speed.
		Time.timeScale = 1;
		// This is set in Awake rather than Start so that other scripts' Start methods can already
		// reach Instance.
		instance = this;
        // NeverSleep keeps the device screen on for as long as this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    void Start () 
	{
        
        // OnNextMission sets next to 1 before it reloads scene 1. This block opens the first gun's
        // mode panel and the mission list straight away, then clears the flag so the next normal
        // load shows the usual menu. EquipGun1 also writes CurrentGun 0, so this path always comes
        // back with the first gun selected.
        if (PlayerPrefs.GetInt("next")==1)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.GUN1;
            EquipGun1();
            OnMissionsMode();
            PlayerPrefs.SetInt("next", 0);
        }
        // Indices 0 to 3 are left out. Because SubMission1 to SubMission12 load scenes 4 to 15,
        // missionnum ends up equal to the scene index inside a mission; Mission 4, for example,
        // gives 7.
        if (Application.loadedLevel != 0 && Application.loadedLevel != 1 && Application.loadedLevel != 2 && Application.loadedLevel != 3)
        {
            missionnum = Application.loadedLevel;
        }
        // A saved balance of 50 or less is raised to 100 each time this scene starts. This
        // includes a missing key, because the default is 0. For example, 0 or 30 become 100, while
        // 51 stays 51.
        if (PlayerPrefs.GetInt("Totalcoins", 0) <= 50)
        {
            PlayerPrefs.SetInt("Totalcoins", 100);
        }
        // GameOver picks the bomber screen when BOOM is 1. Clearing it here means only a value
        // written after this scene starts can select that screen.
        PlayerPrefs.SetInt("BOOM", 0);
    }
    public void openApp(string url)
    {
        Application.OpenURL(url);
    }
    public void OnNextMission()
    {
        // The flag must be written before LoadLevel, because Start reads it in the scene that
        // loads next.
        PlayerPrefs.SetInt("next",1);
        Application.LoadLevel(1);
    }
    /// <summary>
    /// Each call adds 0.5 to every axis of the button's scale, and SizeDecreaseMission subtracts
    /// the same amount. The two must be called equally often to return to the start size: 1 becomes
    /// 1.5 and then 1 again.
    /// </summary>
    public void SizeIncreaseMission()
    {
        MissionBtn.transform.localScale += new Vector3(0.5f,0.5f,0.5f);
    }
    public void SizeDecreaseMission()
    {
        MissionBtn.transform.localScale -= new Vector3(0.5f, 0.5f, 0.5f);
    }
    /// <summary>
    /// This uses the same 0.5 step as the mission button pair, applied to SurvivalBtn.
    /// </summary>
    public void SizeIncreaseSurvival()
    {
        SurvivalBtn.transform.localScale += new Vector3(0.5f, 0.5f, 0.5f);
    }
    public void SizeDecreaseSurvival()
    {
        SurvivalBtn.transform.localScale -= new Vector3(0.5f, 0.5f, 0.5f);
    }
    /// <summary>
    /// Raises the unlocked count from the mission just played and saves it. The game-over coin label
    /// is filled in, the complete state is set, and an ad is queued for 2 seconds later.
    /// </summary>
    public void MissionComplete()
    {
        Debug.Log("MissionCompletrerer");
        // The unlocked count becomes missionnum - 2. Finishing scene 4 (Mission 1) gives 2, and
        // scene 14 (Mission 11) gives 12. A higher count saved before is kept.
        if (missionnum == 4)
        {
            LevelManager.Instance.unlockedlevels = 2;
        }
        else if (missionnum == 5)
        {
            LevelManager.Instance.unlockedlevels = 3;
        }
        else if (missionnum == 6)
        {
            LevelManager.Instance.unlockedlevels = 4;
        }else if (missionnum == 7)
        {
            LevelManager.Instance.unlockedlevels = 5;
        }
        else if (missionnum == 8)
        {
            LevelManager.Instance.unlockedlevels = 6;
        }
        else if (missionnum == 9)
        {
            LevelManager.Instance.unlockedlevels = 7;
        }
        else if (missionnum == 10)
        {
            LevelManager.Instance.unlockedlevels = 8;
        }
        else if (missionnum == 11)
        {
            LevelManager.Instance.unlockedlevels = 9;
        }
        else if (missionnum == 12)
        {
            LevelManager.Instance.unlockedlevels = 10;
        }
        else if(missionnum == 13)
        {
            LevelManager.Instance.unlockedlevels = 11;
        }
        else if (missionnum == 14)
        {
            LevelManager.Instance.unlockedlevels = 12;
        }
        else
        {
            // For missionnum 15 (Mission 12) or any other value, unlockedlevels keeps whatever
            // LevelManager already held, and the Max below still compares it with the saved count.
            Debug.Log("DoNothing");
        }
        LevelManager.Instance.unlockedlevels = Mathf.Max(LevelManager.Instance.unlockedlevels, PlayerPrefs.GetInt("Unlocked", 1));
        // This saved value is what OnMissionsMode and the Equip methods read. A count of 5 or
        // more, reached by finishing Mission 4, also opens Survival.
        PlayerPrefs.SetInt("Unlocked",LevelManager.Instance.unlockedlevels);
        // coinss holds the balance as of the last Update.
        GameOvercoins.text = "" + coinss;
        GameManager.Instance.mainstate = GameManager.MainStates.MISSIONCOMPLETE;
        // When Update's MISSIONCOMPLETE branch shows the panel, it also schedules StopTime after
        // 0.8 seconds, so this call adds a second, later one.
        Invoke("StopTime",2f);
    }
    /// <summary>
    /// Closes both mission panels and returns to the GUN1 state. Update then redraws the GUN1
    /// screen if its panel is not already active.
    /// </summary>
    public void BackfromMissions()
    {
        SubmissionsPanel.SetActive(false);
        ModeSelectPanel.SetActive(false);
        GameManager.Instance.mainstate = GameManager.MainStates.GUN1;
    }
    public void BackFromDescription()
    {
        MissionDescriptionPanel.SetActive(false);
    }
    public void OnMissionsMode() 
    {
        // The default of 1 means a fresh install hides only Locked[0], leaving Mission 1 open.
        // With Unlocked at 5, Locked[0] to Locked[4] are hidden.
        int unlocked = PlayerPrefs.GetInt("Unlocked",1);
        SubmissionsPanel.SetActive(true);
        for (int i = 0; i < unlocked; i++)
        {
            Locked[i].SetActive(false);
        }
    }
    /// <summary>
    /// Switches to the MISSION state. Update shows its panel and also records the visible map as
    /// CurrentMap.
    /// </summary>
    public void OnSurvival()
    {
        ModeSelectPanel.SetActive(false);
        GameManager.Instance.mainstate = GameManager.MainStates.MISSION;
    }
    /// <summary>
    /// Each SubMission method fills the description panel and stores the scene index to load, with
    /// Mission N at scene N+3. Nothing is loaded until MissionToLoad runs.
    /// </summary>
    public void SubMission1() 
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 1";
        MissionDescription.text = "a bomber is coming towards the city in the cover of 2 shooters, kill the bomber!";
        missionnum = 4;
    }
    public void SubMission2()
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 2";
        MissionDescription.text = "Kill 4 shooters dont let them invade";
        missionnum = 5;
    }
    public void SubMission3() 
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 3";
        MissionDescription.text = "enemy has sent there paratoops kill them before they kill you";
        missionnum = 6;
    }
    public void SubMission4() 
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 4";
        MissionDescription.text = "an enemy pack of 4 shooters and 2 bombers are invading, kill them";
        missionnum = 7;
    }
    public void SubMission5() 
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 5";
        MissionDescription.text = "KILL 10 bombers before they invade in your city";
        missionnum = 8;
    }
    public void SubMission6() 
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 6";
        MissionDescription.text = "6 shooters are alerted, shoot them to death before they shoot you";
        missionnum = 9;
    }
    public void SubMission7()
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 7";
        MissionDescription.text = "2 enemy trucks filled with bombers are reported to enter the city, kill the drivers and shoot 20 bombers";
        missionnum = 10;
    }
    public void SubMission8()
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 8";
        MissionDescription.text = "paratroopers are back this time large in number:15, kill them";
        missionnum = 11;
    }
    public void SubMission9()
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 9";
        MissionDescription.text = "8 enemy trucks are coming for backup, stop them by killing the drivers";
        missionnum = 12;
    }
    public void SubMission10()
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 10";
        MissionDescription.text = "10 Paratroopers are being launched by the enemy, dont let them land on your soil";
        missionnum = 13;
    }
    public void SubMission11()
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 11";
        MissionDescription.text = "enemy is fully charged frighten them by your skills take 15 Headshots";
        missionnum = 14;
    }
    public void SubMission12()
    {
        MissionDescriptionPanel.SetActive(true);
        MissionHeading.text = "MISSION 12";
        MissionDescription.text = "improve your aim, be the hero take 30 headshots";
        missionnum = 15;
    }
    //loading Level
    public void MissionToLoad()
    {
        // Loads by build index, so the build order must keep Mission N at index N+3 for the
        // descriptions to match the scenes.
        Application.LoadLevel(missionnum);
    }

    //GetFreeCoins
    public void GetFreeCoins()
    {
        // Only plays the click sound and asks AdsManager for an ad; no coins are added here.
        SoundManager.Instance.onButtonClick();
        AdsManager.Instance.ShowUnityAdmobHeyzap();
    }

    // start Mission
    public void OnStartMission()
    {
        // Map 1 is always playable. Map 2 needs MapLocked set to 1, which BuyMap writes after
        // charging 20000 coins. Any other combination only logs, and the screen stays as it is.
        if(PlayerPrefs.GetInt("CurrentMap",1)==1)
        {
            Application.LoadLevel("myScene");
        }
        else if (PlayerPrefs.GetInt("CurrentMap", 1) == 2 && PlayerPrefs.GetInt("MapLocked")==1)
        {
            Application.LoadLevel("scene2");
        }
        else
        {
            Debug.Log("MAP NOT PURCHAED");
        }
    }

    //OnHowToPlay
    public void OnHowToPlay()
    {
        // coinss is the balance as of the last frame, so it is current unless coins changed
        // earlier in this frame.
        howtoplaycoins.text = "" + coinss;
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.HOWTOPLAY;
    }

    //OnOptions
    public void OnOptions()
    {
        // Controls 0 means tilt, and any other value means touch, with 1 as the default. This only
        // mirrors the saved choice on the two indicator objects; OnTilt and OnTOuch are what
        // change it.
        if (PlayerPrefs.GetInt("Controls",1) == 0)
        {
            TiltButton.SetActive(true);
            TouchButton.SetActive(false);
        }
        else
        {
            TiltButton.SetActive(false);
            TouchButton.SetActive(true);
        }
        Optionscoins.text= "" + coinss;
        SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS;
	}

    //OnRecords
    public void OnRecords()
    {
        Recordcoins.text = "" + coinss;
        // Best kills come from the bestkills key that GameOver raises. Both coin labels on this
        // screen use the cached balance.
        KillOnRecord.text = "" +PlayerPrefs.GetInt("bestkills", 0);
        CoinOnRecord.text = "" + coinss;
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.RECORD;
	}

    //MoreApps
    public void MoreApps()
    {
        SoundManager.Instance.onButtonClick();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=MileVio");
	}

    //share
    public void share()
    {
        SoundManager.Instance.onButtonClick();
        SocialNetworks.ShareURL("City Sniper: Military Encounter", "https://play.google.com/store/apps/details?id=com.milevio.citysniper.military.encounter");
	}
    // OnRight
    private void OnRight()
    {
        right.SetActive(true);
    }
    // OnLeft
    private void OnLeft()
    {
        left.SetActive(true);
    }
    // Shoot button
     public void onShoot()
    {
        GunHanddle.instance.Shoot();
    }

    //onquit
    public void OnQuit()
    {
        // Application.Quit closes the app on a device and has no effect in the editor.
        Application.Quit();
    }

    //onQuitInGame
    public void OnQuitInGame()
    {
        // The scene is loaded by name, so this string must match the scene's name exactly as
        // spelled.
        Application.LoadLevel("main menui");
    }

    //OnRestart
    public void OnRestart()
    {
        // Reset before the load because timeScale carries across scenes. The reloaded scene's
        // Awake sets it to 1 again.
        Time.timeScale = 1;
        SoundManager.Instance.onButtonClick();
        Application.LoadLevel(Application.loadedLevel);
    }

    //OnResume
    public void OnResume()
    {
        // Sets timeScale to 1, although OnPause in this class leaves timeScale unchanged.
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1;
    }

    //onPause
	public void OnPause()
	{
        // Reached both from the pause control and from Escape in Update, which sets PAUSE first.
        // Either way an ad is requested 0.8 seconds later, so each pause schedules one ad.
        Pausecoins.text = ""+ coinss;
        SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
        // Invoke finds the method by its string name, so renaming PauseAd would not cause a
        // compile error; the call would simply not reach it at run time.
        Invoke("PauseAd", 0.8f);
    }

    public void PauseAd()
    {
        Debug.Log("ADDAGYA");
        AdsManager.Instance.ShowUnityAdmobHeyzap();
    }
    //onGameOver
    public void GameOver()
    {
        // Only a strictly higher count is saved. For example, with 12 saved, a run of 15 kills
        // saves 15, while a tie at 12 writes nothing.
        int k = PlayerPrefs.GetInt("bestkills",0);
        Debug.Log("best kills " + k);
        if (energymenager.Instance.currentkills > k)
        {
            PlayerPrefs.SetInt("bestkills", energymenager.Instance.currentkills);
            k = energymenager.Instance.currentkills;
        }
        GameOvercoins.text = "" + coinss;
        // what is checked before BOOM, so a set what wins over the bomber flag. With what at 0 and
        // BOOM at 0, the state is left as it was and no game-over screen appears.
        if (what==1)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVERFILL;
        }
        else if (what==2)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVERKILL;
        }
        else if (PlayerPrefs.GetInt("BOOM") == 1)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVERBBOMBER;
        }
    }
   
    /// <summary>
    /// Only requests an ad from AdsManager and does not change Time.timeScale. MissionComplete and
    /// Update's game-over and mission-complete branches call it by name through Invoke.
    /// </summary>
    void StopTime() 
    {
        AdsManager.Instance.ShowUnityAdmobHeyzap();
    }

    /// <summary>
    /// Does the same as OnHunting: both fill huntingcoins and open the GUN1 screen.
    /// </summary>
    public void OnPlay()
    {
        huntingcoins.text = "" + coinss;
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN1;
    }
    public void OnTilt()
    {
        // Only OnTilt calls PlayerPrefs.Save to write the choice to disk immediately; OnTOuch sets
        // the key without that call.
        PlayerPrefs.SetInt("Controls", 0);
        PlayerPrefs.Save();
        TiltButton.SetActive(true);
        TouchButton.SetActive(false);
    }
    public void OnTOuch()
    {
        PlayerPrefs.SetInt("Controls", 1);
        TiltButton.SetActive(false);
        TouchButton.SetActive(true);
    }
    public void OnHunting() 
	{
        huntingcoins.text = "" + coinss;
        SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN1;		
	}
	/// <summary>
	/// OnModern, OnDelta, OnVictor and OnTAR open the GUN2 to GUN5 screens without checking
	/// ownership, which the EquipGun methods handle.
	/// </summary>
	public void OnModern()
	{
        Moderncoins.text = "" +coinss;
        SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN2;		
	}
	public void OnDelta()
	{
        Deltacoins.text = "" + coinss;
        SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN3;		
	}
	public void OnVictor()
	{
        Victorcoins.text = "" + coinss;
        SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN4;		
	}
    public void OnTAR()
    {
        TARcoins.text = "" +coinss;
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.GUN5;
    }
    //EquipGuns
    public void EquipGun1() 
	{
        SoundManager.Instance.onButtonClick();
        // CurrentGun is an index from 0 to 4 for the five guns. Gun 1 needs no purchase.
        PlayerPrefs.SetInt("CurrentGun", 0);
        ModeSelectPanel.SetActive(true);
        // Survival unlocks when the count is above 4. This first happens after Mission 4 (scene 7)
        // is completed, because that saves 5.
        if (PlayerPrefs.GetInt("Unlocked", 1) > 4)
        {
            SurvivalLocked.SetActive(false);
        }
    }
	public void EquipGun2()
	{
        SoundManager.Instance.onButtonClick();
        // A ModernLock of 1, written by BuyModern, means the gun is owned. Otherwise a
        // not-purchased message appears, and MsgDeactive hides it 1.3 seconds later.
        if (PlayerPrefs.GetInt("ModernLock")==1)
        {
            PlayerPrefs.SetInt("CurrentGun", 1);
            ModeSelectPanel.SetActive(true);
            if (PlayerPrefs.GetInt("Unlocked", 1) > 4)
            {
                SurvivalLocked.SetActive(false);
            }
        }
        else
        {
            notpurchasedModern.SetActive(true);
            Invoke("MsgDeactive", 1.3f);
        }

	}
	/// <summary>
	/// Follows the same pattern as EquipGun2, using DeltaLock and CurrentGun 2.
	/// </summary>
	public void EquipGun3()
	{
        SoundManager.Instance.onButtonClick();
        if (PlayerPrefs.GetInt("DeltaLock") == 1)
        {
            PlayerPrefs.SetInt("CurrentGun", 2);
            ModeSelectPanel.SetActive(true);
            if (PlayerPrefs.GetInt("Unlocked", 1) > 4)
            {
                SurvivalLocked.SetActive(false);
            }
        }
        else
        {
            notpurchasedDelta.SetActive(true);
            Invoke("MsgDeactive",1.3f);
        }
	}
	/// <summary>
	/// Follows the same pattern as EquipGun2, using VictorLock and CurrentGun 3.
	/// </summary>
	public void EquipGun4() 
	{
        SoundManager.Instance.onButtonClick();
        if (PlayerPrefs.GetInt("VictorLock") == 1)
        {
            Debug.Log("purchaseSuccesdful");
            PlayerPrefs.SetInt("CurrentGun", 3);
            ModeSelectPanel.SetActive(true);
            if (PlayerPrefs.GetInt("Unlocked", 1) > 4)
            {
                SurvivalLocked.SetActive(false);
            }
        }
        else
        {
            notpurchasedVictor.SetActive(true);
            Invoke("MsgDeactive", 1.3f);
        }
	}
    /// <summary>
    /// Follows the same pattern as EquipGun2, using TARLock and CurrentGun 4.
    /// </summary>
    public void EquipGun5()
    {
        SoundManager.Instance.onButtonClick();
        if (PlayerPrefs.GetInt("TARLock") == 1)
        {
            Debug.Log("purchaseSuccesdful");
            PlayerPrefs.SetInt("CurrentGun", 4);
            ModeSelectPanel.SetActive(true);
            if (PlayerPrefs.GetInt("Unlocked", 1) > 4)
            {
                SurvivalLocked.SetActive(false);
            }
        }
        else
        {
            notpurchasedTAR.SetActive(true);
            Invoke("MsgDeactive", 1.3f);
        }
    }
    /// <summary>
    /// Only hides the mode panel; the GUN state and CurrentGun stay as they are.
    /// </summary>
    public void BackToGuns()
    {
        ModeSelectPanel.SetActive(false);
    }
    // Buy Buttons
    public void BuyModern()
    {
        SoundManager.Instance.onButtonClick();
        // Reads the saved balance directly rather than coinss. For example, 1200 coins leave 200,
        // the label shows 200 at once, and coinss catches up on the next Update. Once ModernLock
        // is 1, Update hides buyModern every frame.
        if (PlayerPrefs.GetInt("Totalcoins") >= 1000)
        {
            PlayerPrefs.SetInt("ModernLock", 1);
            
            PlayerPrefs.SetInt("Totalcoins", (PlayerPrefs.GetInt("Totalcoins") - 1000));
            Moderncoins.text = "" + PlayerPrefs.GetInt("Totalcoins");
            ModernSuccess.SetActive(true);
        }
        else
        {
            // This fail object is not scheduled to be hidden, and MsgDeactive does not include it.
            ModernFail.SetActive(true);
           
        }
    }
    public void BuyDelta()
    {
        SoundManager.Instance.onButtonClick();
        // Same flow as BuyModern at a price of 5000 coins; for example, 7000 coins leave 2000.
        if (PlayerPrefs.GetInt("Totalcoins") >= 5000)
        {
            PlayerPrefs.SetInt("DeltaLock", 1);
            PlayerPrefs.SetInt("Totalcoins", PlayerPrefs.GetInt("Totalcoins") - 5000);
            Deltacoins.text = "" + PlayerPrefs.GetInt("Totalcoins");
            DeltaSuccess.SetActive(true);
        }
        else
        {
            DeltaFail.SetActive(true);
            
        }
    }
    public void BuyVictor()
    {
        SoundManager.Instance.onButtonClick();
        // Same flow at 10000 coins; for example, 12000 coins leave 2000.
        if (PlayerPrefs.GetInt("Totalcoins") >= 10000)
        {
            PlayerPrefs.SetInt("VictorLock", 1);
            PlayerPrefs.SetInt("Totalcoins", PlayerPrefs.GetInt("Totalcoins") - 10000);
            Victorcoins.text = "" + PlayerPrefs.GetInt("Totalcoins");

            VictorSuccess.SetActive(true);
        }
        else
        {
            VictorFail.SetActive(true);
            
        }
    }
    public void BuyTAR()
    {
        SoundManager.Instance.onButtonClick();
        // Same flow at 15000 coins; for example, 15000 coins leave exactly 0 and still succeed,
        // because the test is greater than or equal.
        if (PlayerPrefs.GetInt("Totalcoins") >= 15000)
        {
            PlayerPrefs.SetInt("TARLock", 1);
            PlayerPrefs.SetInt("Totalcoins", PlayerPrefs.GetInt("Totalcoins") - 15000);
            TARcoins.text = "" + PlayerPrefs.GetInt("Totalcoins");
            TARSuccess.SetActive(true);
        }
        else
        {
            TARFail.SetActive(true);
            
        }
    }
    //StartLevel
    public void StartLevel()
	{
        // Switches to the GAME state. Update then shows the HUD and hides every menu panel.
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
	}
    //backinMenu
    public void backinMenu()
    {
        // Hides the two notice objects without changing the state.
        NoInternet.SetActive(false);
        NoAd.SetActive(false);
    }

	//Back to game menu
	public void BackTOMenu()
	{
        // Sets the MENU state. Update shows the main menu on its next run, because that panel is
        // inactive.
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;
	}
    /// <summary>
    /// Every delayed hide of a not-purchased, map or ammo message clears all six at once. For
    /// example, a failed equip at time 0 schedules a hide at 1.3 seconds. If BuyMap fails at 1.0
    /// seconds, its notenufMap message is hidden at 1.3 by that first call, not at 1.8.
    /// </summary>
    public void MsgDeactive()
    {
        notpurchasedModern.SetActive(false);
        notpurchasedDelta.SetActive(false);
        notpurchasedVictor.SetActive(false);
        notpurchasedTAR.SetActive(false);
        notenufMap.SetActive(false);
        AmmoFail.SetActive(false);
    }
    
    //onNextMap
    public void onNextMap()
    {
        SoundManager.Instance.onButtonClick();
        // CurrentMap is written as soon as this runs, so OnStartMission sees the map on screen
        // whether or not it is owned. BuyMapBTN shows only while MapLocked is not 1.
        PlayerPrefs.SetInt("CurrentMap", 2);
        map1Name.SetActive(false);
        map2Name.SetActive(true);
        map2.SetActive(true);
        map1.SetActive(false);
        PrevBTN.SetActive(true);
        nextBTN.SetActive(false);
        if(PlayerPrefs.GetInt("MapLocked",0)==1)
        {
            BuyMapBTN.SetActive(false);
        }
        else
        {
            BuyMapBTN.SetActive(true);
        }
    }

    //onPrevMap
    public void onPrevMap()
    {
        SoundManager.Instance.onButtonClick();
        // Map 1 needs no purchase, so its buy button is always hidden here.
        PlayerPrefs.SetInt("CurrentMap", 1);
        map1Name.SetActive(true);
        map2Name.SetActive(false);
        map2.SetActive(false);
        map1.SetActive(true);
        PrevBTN.SetActive(false);
        nextBTN.SetActive(true);
        BuyMapBTN.SetActive(false);
    }

    //BuyMap
    public void BuyMap()
    {
        SoundManager.Instance.onButtonClick();
        // The price is 20000 coins; for example, 25000 coins leave 5000. No balance label is set
        // here; Update refreshes Ingamecoins and coins on the next frame.
        if (PlayerPrefs.GetInt("Totalcoins") >= 20000)
        {
            PlayerPrefs.SetInt("Totalcoins", PlayerPrefs.GetInt("Totalcoins") - 20000);
            PlayerPrefs.SetInt("MapLocked",1);
            BuyMapBTN.SetActive(false);
        }
        else
        {
            notenufMap.SetActive(true);
            Invoke("MsgDeactive",0.8f);
        }
    }

	/// <summary>
	/// Runs three passes every frame. It refreshes coin values and hides the buy buttons of owned
	/// guns, turns an Escape press into a state change, and then brings the panels in line with
	/// mainstate. Escape is handled first, so the new state's panel appears in the same frame.
	/// </summary>
	private void Update()
	{
        if (GameManager.Instance.mainstate == GameManager.MainStates.GAME)
        {
            // The kill counter is only updated during play; outside GAME the label keeps its last
            // value.
            Kills.text = "" + energymenager.Instance.currentkills;
        }
        Ingamecoins.text = "" + PlayerPrefs.GetInt("Totalcoins");
        coinss = PlayerPrefs.GetInt("Totalcoins");
        coins.text = "" + coinss;
        // The buy buttons are only ever hidden here, and this class never shows them again.
        if (PlayerPrefs.GetInt("ModernLock")==1)
        {
            buyModern.SetActive(false);
        }
        if (PlayerPrefs.GetInt("DeltaLock") == 1)
        {
            buyDelta.SetActive(false);
        }
        if (PlayerPrefs.GetInt("VictorLock") == 1)
        {
            buyVictor.SetActive(false);
        }
        if (PlayerPrefs.GetInt("TARLock",0) == 1)
        {
            buyTAR.SetActive(false);
        }
        
		// The chain is else-if, so one press makes at most one transition. Escape in MENU goes to
		// QUIT, and in the same frame the QUIT branch is not tested, so the menu does not bounce
		// straight back.
		if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU)
		{
			GameManager.Instance.mainstate = GameManager.MainStates.QUIT;			
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT)
		{
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;			
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME)
		{
            Debug.Log("ingame");
			GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
            OnPause();
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.GUN1 || GameManager.Instance.mainstate == GameManager.MainStates.GUN2||GameManager.Instance.mainstate == GameManager.MainStates.GUN3||GameManager.Instance.mainstate == GameManager.MainStates.GUN4|| GameManager.Instance.mainstate == GameManager.MainStates.GUN5))
        {
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MISSION)
        {
			GameManager.Instance.mainstate = GameManager.MainStates.GUN1;
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY)
        {
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS)
        {
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.RECORD)
        {
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		// Each branch runs only while its own panel is inactive. As a result, the full set of
		// SetActive calls happens once per state change rather than every frame, and the Invoke
		// calls in the game-over branches fire once per entry.
		if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && gameHUDObj.activeSelf == false)
        {
			gameHUDObj.SetActive(true);
			mainMenuObj.SetActive(false);
			Gun1Obj.SetActive(false);
			Gun2Obj.SetActive(false);
			Gun3Obj.SetActive(false);
			Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
			pauseObj.SetActive(false);
			missionObj.SetActive(false);		
			BombergameOverObj.SetActive(false);
    		KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
			OptionsObj.SetActive(false);
			RecordObj.SetActive(false);
			quitObj.SetActive(false);
        }
		else if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && mainMenuObj.activeSelf == false) 
        {
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(true);
			Gun1Obj.SetActive(false);
			Gun2Obj.SetActive(false);
			Gun3Obj.SetActive(false);
			Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
			pauseObj.SetActive(false);
			missionObj.SetActive(false);	
			BombergameOverObj.SetActive(false);
    		KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
			OptionsObj.SetActive(false);
			RecordObj.SetActive(false);
			quitObj.SetActive(false);
		}
		else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN1 && Gun1Obj.activeSelf == false) 
        {
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(false);
			Gun1Obj.SetActive(true);
			Gun2Obj.SetActive(false);
			Gun3Obj.SetActive(false);
			Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
			pauseObj.SetActive(false);
			missionObj.SetActive(false);	
			BombergameOverObj.SetActive(false);
    		KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
			OptionsObj.SetActive(false);
			RecordObj.SetActive(false);
			quitObj.SetActive(false);
		}
		else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN2 && Gun2Obj.activeSelf == false) 
        {
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(false);
			Gun1Obj.SetActive(false);
			Gun2Obj.SetActive(true);
			Gun3Obj.SetActive(false);
			Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
			pauseObj.SetActive(false);
			missionObj.SetActive(false);	
			BombergameOverObj.SetActive(false);
    		KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
			RecordObj.SetActive(false);
			quitObj.SetActive(false);
		}
		else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN3 && Gun3Obj.activeSelf == false) 
        {
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(false);
			Gun1Obj.SetActive(false);
			Gun2Obj.SetActive(false);
			Gun3Obj.SetActive(true);
			Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
			pauseObj.SetActive(false);
			missionObj.SetActive(false);
			BombergameOverObj.SetActive(false);
    		KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
			OptionsObj.SetActive(false);
			RecordObj.SetActive(false);
			quitObj.SetActive(false);
		}
		else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN4 && Gun4Obj.activeSelf == false) 
        {
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(false);
			Gun1Obj.SetActive(false);
			Gun2Obj.SetActive(false);
			Gun3Obj.SetActive(false);
			Gun4Obj.SetActive(true);
            Gun5Obj.SetActive(false);
			pauseObj.SetActive(false);
			missionObj.SetActive(false);		
			BombergameOverObj.SetActive(false);
    		KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
			OptionsObj.SetActive(false);
			RecordObj.SetActive(false);
			quitObj.SetActive(false);
		}
        else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN5 && Gun5Obj.activeSelf == false)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            Gun1Obj.SetActive(false);
            Gun2Obj.SetActive(false);
            Gun3Obj.SetActive(false);
            Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(true);
            pauseObj.SetActive(false);
            missionObj.SetActive(false);
            BombergameOverObj.SetActive(false);
            KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            RecordObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE) 
        {
			gameHUDObj.SetActive(false);
			mainMenuObj.SetActive(false);
			Gun1Obj.SetActive(false);
			Gun2Obj.SetActive(false);
			Gun3Obj.SetActive(false);
			Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
			pauseObj.SetActive(true);
			missionObj.SetActive(false);	
			BombergameOverObj.SetActive(false);
    		KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
			OptionsObj.SetActive(false);
			RecordObj.SetActive(false);
			quitObj.SetActive(false);
		}
        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERKILL && KillgameOverObj.activeSelf == false)
        {
            // Each game-over branch fills its kill label from energymenager and a coin label from
            // the saved balance, shows its panel, and schedules StopTime once.
            killEnd1.text = "" + energymenager.Instance.currentkills;
            Moderncoins.text = "" + PlayerPrefs.GetInt("Totalcoins");
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            Gun1Obj.SetActive(false);
            Gun2Obj.SetActive(false);
            Gun3Obj.SetActive(false);
            Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
            pauseObj.SetActive(false);
            missionObj.SetActive(false);
            BombergameOverObj.SetActive(false);
            KillgameOverObj.SetActive(true);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            RecordObj.SetActive(false);
            quitObj.SetActive(false);
            Invoke("StopTime", 0.8f);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERFILL && FillgameOverObj.activeSelf == false)
        {
            killEnd2.text = "" + energymenager.Instance.currentkills;
            Deltacoins.text = "" + PlayerPrefs.GetInt("Totalcoins");
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            Gun1Obj.SetActive(false);
            Gun2Obj.SetActive(false);
            Gun3Obj.SetActive(false);
            Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
            pauseObj.SetActive(false);
            missionObj.SetActive(false);
            BombergameOverObj.SetActive(false);
            KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(true);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            RecordObj.SetActive(false);
            quitObj.SetActive(false); 
            Invoke("StopTime", 0.8f);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERBBOMBER && BombergameOverObj.activeSelf == false)
        {
            killEnd3.text = "" + energymenager.Instance.currentkills;
            Victorcoins.text = "" + PlayerPrefs.GetInt("Totalcoins");
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            Gun1Obj.SetActive(false);
            Gun2Obj.SetActive(false);
            Gun3Obj.SetActive(false);
            Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
            pauseObj.SetActive(false);
            missionObj.SetActive(false);
            BombergameOverObj.SetActive(true);
            KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            RecordObj.SetActive(false);
            quitObj.SetActive(false);
            Invoke("StopTime", 0.8f);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE && MissionCompleteObj.activeSelf == false)
        {
            // MissionCompleteObj is turned on here, and none of the other branches turns it off.
            missionKills.text = "" + energymenager.Instance.currentkills;
            missionCoins.text = "" + PlayerPrefs.GetInt("Totalcoins");
            MissionCompleteObj.SetActive(true);
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            Gun1Obj.SetActive(false);
            Gun2Obj.SetActive(false);
            Gun3Obj.SetActive(false);
            Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
            pauseObj.SetActive(false);
            missionObj.SetActive(false);
            BombergameOverObj.SetActive(false);
            KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            RecordObj.SetActive(false);
            quitObj.SetActive(false);
            Invoke("StopTime", 0.8f);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSION && missionObj.activeSelf == false)
        {
            Debug.Log("ABCDEFGH");
            // Opening the mission screen selects the map that it shows.
            PlayerPrefs.SetInt("CurrentMap",map2.activeSelf ? 2 : 1);
            // Missioncoins reads the saved balance directly, so it is current even in the frame
            // where coinss was just refreshed.
            Missioncoins.text = "" + PlayerPrefs.GetInt("Totalcoins");
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            Gun1Obj.SetActive(false);
            Gun2Obj.SetActive(false);
            Gun3Obj.SetActive(false);
            Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
            pauseObj.SetActive(false);
            missionObj.SetActive(true);
            BombergameOverObj.SetActive(false);
            KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            RecordObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY && howToPlayObj.activeSelf == false)
        {
            // The HOWTOPLAY, OPTIONS, RECORD and QUIT branches only swap panels; their labels were
            // filled by the handlers that set each state.
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            Gun1Obj.SetActive(false);
            Gun2Obj.SetActive(false);
            Gun3Obj.SetActive(false);
            Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
            pauseObj.SetActive(false);
            missionObj.SetActive(false);
            BombergameOverObj.SetActive(false);
            KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(true);
            OptionsObj.SetActive(false);
            RecordObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && OptionsObj.activeSelf == false)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            Gun1Obj.SetActive(false);
            Gun2Obj.SetActive(false);
            Gun3Obj.SetActive(false);
            Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
            pauseObj.SetActive(false);
            missionObj.SetActive(false);
            BombergameOverObj.SetActive(false);
            KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(true);
            RecordObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.RECORD && RecordObj.activeSelf == false)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            Gun1Obj.SetActive(false);
            Gun2Obj.SetActive(false);
            Gun3Obj.SetActive(false);
            Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
            pauseObj.SetActive(false);
            missionObj.SetActive(false);
            BombergameOverObj.SetActive(false);
            KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            RecordObj.SetActive(true);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && quitObj.activeSelf == false)
        {
            // The QUIT panel is reached by Escape from MENU, and Escape again returns to MENU
            // through the transition chain above.
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            Gun1Obj.SetActive(false);
            Gun2Obj.SetActive(false);
            Gun3Obj.SetActive(false);
            Gun4Obj.SetActive(false);
            Gun5Obj.SetActive(false);
            pauseObj.SetActive(false);
            missionObj.SetActive(false);
            BombergameOverObj.SetActive(false);
            KillgameOverObj.SetActive(false);
            FillgameOverObj.SetActive(false);
            howToPlayObj.SetActive(false);
            OptionsObj.SetActive(false);
            RecordObj.SetActive(false);
            quitObj.SetActive(true);
        }
    }
}
