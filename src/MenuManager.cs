/*
 * Runs the main menu: sound, coins, rod shop, mode choice, level locks and the async load of the
 * GamePlay scene. State moves between screens and scenes through PlayerPrefs keys: "Mode" picks
 * the active mode (1–5, or 6 for direct play), "SelectRod" records the chosen rod, and the
 * per-mode unlock counts decide which level buttons stay usable. ModeBtns is the main entry after
 * a rod is chosen: it stores the mode, shows its panel, then locks and unlocks that mode's
 * buttons. The rod carousel shares tempCount and id between displayItems, nextaction, prevAction
 * and Buyitem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MenuManager : MonoBehaviour
{
    public GameObject levelSelection;

    public GameObject Nointernet;

    public GameObject WeatherSelect;

    public GameObject MenuButtons;

    public GameObject ModeSelection;

    public GameObject RodeSelection;

    public GameObject Loading;

    public GameObject Setting;

    public GameObject Rod_3d;

    public GameObject Buy;

    public GameObject GunPlay;

    public GameObject SelectionCam;

    public Sprite SoundOff;

    public Sprite SoundOn;

    /// <summary>
    /// One image per mode, shown by index Mode - 1 in ModeBtns and Nextbuttonpress, with all others
    /// hidden.
    /// </summary>
    public GameObject[] levelimage;

    /// <summary>
    /// Entry n - 1 becomes clickable when the PlayerPrefs string key "n" holds "true", for n from 1
    /// to 15, so this needs at least 15 entries.
    /// </summary>
    public GameObject[] achieve_image;

    /// <summary>
    /// Lock overlays per mode, at index Mode - 1. LevelStatus shows them and falsefunction hides
    /// them.
    /// </summary>
    public GameObject[] unlocklevel;

    public GameObject[] LockBtn;

    public GameObject[] BuyBtn;

    /// <summary>
    /// Rod models in the selection carousel. displayItems keeps only the one at tempCount active,
    /// and its index becomes "SelectRod".
    /// </summary>
    public GameObject[] arrObjs;

    /// <summary>
    /// Page objects for mode 1. levelArray2 to levelArray5 serve modes 2 to 5, and all of them are
    /// paged with the shared levelcount.
    /// </summary>
    public GameObject[] levelArray;

    public GameObject[] levelArray2;

    public GameObject[] levelArray3;

    public GameObject[] levelArray4;

    public GameObject[] levelArray5;

    /// <summary>
    /// Price tag for rod k sits at index k - 1, since rod 0 has no price. Rod 5 uses index 4.
    /// </summary>
    public GameObject[] Price;

    /// <summary>
    /// Level-select panels for modes 1 to 5, at index Mode - 1. Every back button hides all of
    /// them.
    /// </summary>
    public GameObject[] levelSelectArr;

    /// <summary>
    /// Mode 1 level buttons in unlock order. Index i is disabled when i is greater than the stored
    /// "unlocklevels" count. The four lists below follow the same rule with their own keys.
    /// </summary>
    public List<Button> LevelButtons = new List<Button>();

    public List<Button> LevelButtonsStream = new List<Button>();

    public List<Button> LevelButtonsBoat = new List<Button>();

    public List<Button> LevelButtonsSnow = new List<Button>();

    public List<Button> LevelButtonsForest = new List<Button>();

    public enum State
    {
        Loading
    }

    public Text CoinsText;

    private int Backid;

    /// <summary>
    /// Rod index set by displayItems when a rod is shown. Buyitem reads it to choose the price and
    /// the ownership key.
    /// </summary>
    private int id;

    [SerializeField]
    public static int i = 0;

    /// <summary>
    /// Cleared through Obj whenever the settings panel opens.
    /// </summary>
    public int adid;

    /// <summary>
    /// Index of the rod shown in the carousel, kept between 0 and arrObjs.Length - 1 by nextaction
    /// and prevAction.
    /// </summary>
    public int tempCount;

    /// <summary>
    /// Page index shared by all five level page arrays. Paging in one mode carries the same index
    /// into another mode's arrays.
    /// </summary>
    public int levelcount;

    /// <summary>
    /// One-shot flag shared by SoundButtonClick and nextaction. Whichever runs first sets its
    /// GameConstants flag, and the other then sets nothing for the life of this instance.
    /// </summary>
    private bool IsAd;

    private bool IsUi;

    [SerializeField]
    public Material[] secondSkybox;

    /// <summary>
    /// Handle of the GamePlay load, polled by LoadScene1 each frame.
    /// </summary>
    private AsyncOperation async;

    [Header("Loading UI")]
    public Image loadingBar;

    public GameObject StartPanel;

    public GameObject RemoveAds;

    public State state;

    /// <summary>
    /// The first MenuManager to run Awake is kept here. Later instances do not replace it.
    /// </summary>
    public static MenuManager Obj;


    void Awake()
	{
        // Time scale is global and carries across scene loads, so it is reset to normal speed on
        // entering the menu.
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Backid = 0;
        print("Coins display - "+PlayerPrefs.GetInt("Coins") );
        GameConstants.EnemyCount = 0;
        // The instance is set only while Obj is null, so the first assignment stays.
        if (Obj == null)
        {
            Obj = this;
        }
        // When "Next" holds "true", the menu opens directly on the level panel of the stored mode
        // instead of the main buttons. The flag is cleared so this happens once. The default of 1
        // applies only when "Mode" was never written.
        if (PlayerPrefs.GetString("Next") == "true")
        {
            levelSelectArr[PlayerPrefs.GetInt("Mode",1) - 1].SetActive(true);
            MenuButtons.SetActive(false);
            PlayerPrefs.SetString("Next", "false");
        }
        // Locks level buttons for whatever mode is stored, before the player sees any panel.
        LevelStatus();
        // The remove-ads button is shown unless "RemoveAds" holds exactly 1.
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            RemoveAds.SetActive(true);
        }
    }
    private void Update()
	{
		// Escape, which is also the Android back key, quits the application.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
            PlayerPrefs.SetString("Home", "false");
        }
	}
	private void Start()
	{
        // "SOUND" defaults to 1, meaning on, so a first launch plays audio. Pausing the
        // AudioListener silences all audio at once.
        if (PlayerPrefs.GetInt("SOUND", 1) == 0)
        {
            AudioListener.pause = true;
            Setting.transform.Find("On").GetComponent<Image>().sprite = SoundOff;
        }
        else
        {
            AudioListener.pause = false;
            Setting.transform.Find("Off").GetComponent<Image>().sprite = SoundOn;
        }
        // Coins come from PlayerPrefs, with 0 when the key is absent.
        CoinsText.text = string.Empty + PlayerPrefs.GetInt("Coins");
    }
    /// <summary>
    /// Loads GamePlay asynchronously and copies its progress into loadingBar each frame. The bar is
    /// optional and skipped when unassigned.
    /// </summary>
    IEnumerator LoadScene1()
    {
        async = SceneManager.LoadSceneAsync("GamePlay"); //Start loading your level
        // Yielding null resumes once per frame until the scene activates.
        while (!async.isDone) // Until your level is not finished loading
        {
            if (loadingBar)
            {
                loadingBar.fillAmount = async.progress; // Fill your loading bar
            }
            yield return null;
        }
    }
    public void showLeaderBoard()
    {
        GoogleSign_Handler.gPlayServices.showLeaderBoardUI();
    }
    /// <summary>
    /// Clears "Mode" and "Count" so the next launch starts with no mode chosen.
    /// </summary>
    private void OnApplicationQuit()
    {
        print("Quit");
        PlayerPrefs.SetInt("Mode", 0);
        PlayerPrefs.SetInt("Count", 0);
    }
    /// <summary>
    /// Maps the state enum to panels. Its only case hides the menu buttons and shows the loading
    /// screen.
    /// </summary>
    void UpdateUI()
    {
        switch (this.state)
        {
            case State.Loading:
                MenuButtons.SetActive(false);
                Loading.SetActive(true);
                break;
        }
    }

    public void InvitUser()
    {
        AdsManager.adsManager.Invite();
    }

    /// <summary>
    /// Enables each achievement button whose numbered key holds "true". Buttons already enabled are
    /// never disabled here.
    /// </summary>
    public void Achieve()
    {
        if (PlayerPrefs.GetString("1") == "true")
        {
            achieve_image[0].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("2") == "true")
        {
            achieve_image[1].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("3") == "true")
        {
            achieve_image[2].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("4") == "true")
        {
            achieve_image[3].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("5") == "true")
        {
            achieve_image[4].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("6") == "true")
        {
            achieve_image[5].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("7") == "true")
        {
            achieve_image[6].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("8") == "true")
        {
            achieve_image[7].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("9") == "true")
        {
            achieve_image[8].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("10") == "true")
        {
            achieve_image[9].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("11") == "true")
        {
            achieve_image[10].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("12") == "true")
        {
            achieve_image[11].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("13") == "true")
        {
            achieve_image[12].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("14") == "true")
        {
            achieve_image[13].GetComponent<Button>().interactable = true;
        }
        if (PlayerPrefs.GetString("15") == "true")
        {
            achieve_image[14].GetComponent<Button>().interactable = true;
        }
       
    }

    /// <summary>
    /// Disables the level buttons beyond the stored unlock count for the current mode. It only
    /// turns buttons off, so a button stays enabled unless some other code disables it.
    /// </summary>
    void LevelStatus()
    {
        GameConstants.currentModeNumber = PlayerPrefs.GetInt("Mode");

        if (GameConstants.currentModeNumber == 1)
        {
            for (int i = 0; i < LevelButtons.Count; i++)
            {
                // With "unlocklevels" = 3, buttons 0 to 3 are left alone and buttons 4 and up are
                // disabled. An unset key reads as 0, which leaves only button 0 playable.
                if (i > PlayerPrefs.GetInt("unlocklevels"))
                {
                    LevelButtons[i].GetComponent<Button>().interactable = false;
                    // The mode's lock overlay appears only while the count is below 20 and at
                    // least one button was disabled.
                    if (PlayerPrefs.GetInt("unlocklevels") < 20)
                    {
                        unlocklevel[0].SetActive(true);
                    }
                }
            }

        }
        else if (GameConstants.currentModeNumber == 2)
        {
            for (int i = 0; i < LevelButtonsStream.Count; i++)
            {
                if (i > PlayerPrefs.GetInt("unlocklevelsStream"))
                {
                    LevelButtonsStream[i].GetComponent<Button>().interactable = false;
                    if (PlayerPrefs.GetInt("unlocklevelsStream") < 20)
                    {
                        unlocklevel[1].SetActive(true);
                    }
                }
            }
        }
        else if (GameConstants.currentModeNumber == 3)
        {
            for (int i = 0; i < LevelButtonsBoat.Count; i++)
            {
                if (i > PlayerPrefs.GetInt("unlocklevelsBoat"))
                {
                    LevelButtonsBoat[i].GetComponent<Button>().interactable = false;
                    if (PlayerPrefs.GetInt("unlocklevelsBoat") < 20)
                    {
                        unlocklevel[2].SetActive(true);
                    }
                }
            }
        }
        else if (GameConstants.currentModeNumber == 4)
        {
            for (int i = 0; i < LevelButtonsSnow.Count; i++)
            {
                if (i > PlayerPrefs.GetInt("unlocklevelsSnow"))
                {
                    LevelButtonsSnow[i].GetComponent<Button>().interactable = false;
                    if (PlayerPrefs.GetInt("unlocklevelsSnow") < 20)
                    {
                        unlocklevel[3].SetActive(true);
                    }
                }
            }
        }
        else if (GameConstants.currentModeNumber == 5)
        {
            for (int i = 0; i < LevelButtonsForest.Count; i++)
            {
                if (i > PlayerPrefs.GetInt("unlocklevelsForest"))
                {
                    LevelButtonsForest[i].GetComponent<Button>().interactable = false;
                    if (PlayerPrefs.GetInt("unlocklevelsForest") < 20)
                    {
                        print("forest");
                        // The forest overlay is also made interactable before being shown.
                        unlocklevel[4].GetComponent<Button>().interactable = true;
                        unlocklevel[4].SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlocks a whole mode once its count has reached 20 and its per-mode flag ("Normal",
    /// "Stream", "Boat", "Snow" or "Forest") is "true". It hides the mode's overlay and enables
    /// every button in it. ModeBtns calls it after LevelStatus, so this can undo that method's
    /// locks.
    /// </summary>
    public void falsefunction()
    {
        GameConstants.currentModeNumber = PlayerPrefs.GetInt("Mode");

        if (GameConstants.currentModeNumber == 1)
        {
            for (int i = 0; i < LevelButtons.Count; i++)
            {
                if (PlayerPrefs.GetInt("unlocklevels") >= 20)
                {
                    if (PlayerPrefs.GetString("Normal") == "true")
                    {
                        unlocklevel[0].SetActive(false);
                        LevelButtons[i].GetComponent<Button>().interactable = true;
                    }
                }
            }

        }
        else if (GameConstants.currentModeNumber == 2)
        {
            for (int i = 0; i < LevelButtonsStream.Count; i++)
            {
                if (PlayerPrefs.GetInt("unlocklevelsStream") >= 20)
                {
                    if (PlayerPrefs.GetString("Stream") == "true")
                    {
                        unlocklevel[1].SetActive(false);
                        LevelButtonsStream[i].GetComponent<Button>().interactable = true;
                    }
                }
            }
        }
        else if (GameConstants.currentModeNumber == 3)
        {
            for (int i = 0; i < LevelButtonsBoat.Count; i++)
            {
                if (PlayerPrefs.GetInt("unlocklevelsBoat") >= 20)
                {
                    if (PlayerPrefs.GetString("Boat") == "true")
                    {
                        unlocklevel[2].SetActive(false);
                        LevelButtonsBoat[i].GetComponent<Button>().interactable = true;
                    }
                }
            }
        }
        else if (GameConstants.currentModeNumber == 4)
        {
            for (int i = 0; i < LevelButtonsSnow.Count; i++)
            {
                if (PlayerPrefs.GetInt("unlocklevelsSnow") >= 20)
                {
                    if (PlayerPrefs.GetString("Snow") == "true")
                    {
                        unlocklevel[3].SetActive(false);
                        LevelButtonsSnow[i].GetComponent<Button>().interactable = true;
                    }
                }
            }
        }
        else if (GameConstants.currentModeNumber == 5)
        {
            for (int i = 0; i < LevelButtonsForest.Count; i++)
            {
                if (PlayerPrefs.GetInt("unlocklevelsForest") >= 20)
                {
                    if (PlayerPrefs.GetString("Forest") == "true")
                    {
                        unlocklevel[4].SetActive(false);
                        LevelButtonsForest[i].GetComponent<Button>().interactable = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens rod selection from the main menu and shows rod 0. displayItems then refreshes the
    /// price and buy UI for it.
    /// </summary>
    public void Play()
    {
        Rod_3d.SetActive(true);
        RodeSelection.SetActive(true);
        MenuButtons.SetActive(false);
        // Clears the stored mode, because a new mode is picked after the rod.
        PlayerPrefs.SetInt("Mode", 0);
        arrObjs[0].SetActive(true);
        arrObjs[1].SetActive(false);
        arrObjs[2].SetActive(false);
        arrObjs[3].SetActive(false);
        arrObjs[4].SetActive(false);

        // arrObjs must hold at least five rods. Only the first is shown on entry, and tempCount
        // starts again from it.
        Backid = 1;
        tempCount = 0;
        displayItems();
    }
    /// <summary>
    /// Toggles "SOUND" between 1 and 0 and pauses or resumes all audio to match. Only the "On"
    /// child's sprite changes here, while Start sets the "On" child when sound is off and the "Off"
    /// child when sound is on.
    /// </summary>
    public void SoundButtonClick()
    {
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
        {
            print("Of");
            PlayerPrefs.SetInt("SOUND", 0);
            AudioListener.pause = true;
            Setting.transform.Find("On").GetComponent<Image>().sprite = SoundOff;
        }
        else
        {
            print("ON");
            PlayerPrefs.SetInt("SOUND", 1);
            AudioListener.pause = false;
            Setting.transform.Find("On").GetComponent<Image>().sprite = SoundOn;
        }
        // Sets GameConstants.IsSetting at most once per menu instance, through the shared IsAd
        // flag.
        if (IsAd == false)
        {
            print("Adcall");
            GameConstants.IsSetting = true;
            IsAd = true;
        }
    }

    void getLockedLevels()
    {
        for(int i =0;i<PlayerPrefs.GetInt("Unlocked Levels",1);i++)
        {
        }
    }

    /// <summary>
    /// Buys the rod chosen by id when coins cover its price. Rods 1 to 4 cost 5000, 7000, 8000 and
    /// 9000. A purchase deducts the coins, stores the ownership string that displayItems checks,
    /// swaps Buy for GunPlay and hides that rod's price.
    /// </summary>
    public void Buyitem()
    {
        print("Buy ids " + id);

        if (id == 1)
        {
            if (PlayerPrefs.GetInt("Coins") >= 5000)
            {
                print("Rod 2");
                // With 6000 coins and id 1, the balance becomes 1000 and "Rod2" becomes "two".
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 5000);
                PlayerPrefs.SetString("Rod2", "two");
                Buy.SetActive(false);
                GunPlay.SetActive(true);
                Price[0].SetActive(false);
            }
        }
        if (id == 2)
        {
            if (PlayerPrefs.GetInt("Coins") >= 7000)
            {
                print("Rod 3");
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 7000);
                PlayerPrefs.SetString("Rod3", "three");
                Buy.SetActive(false);
                GunPlay.SetActive(true);
                Price[1].SetActive(false);
            }
        }
        if (id == 3)
        {
            if (PlayerPrefs.GetInt("Coins") >= 8000)
            {
                print("Rod 4");
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 8000);
                PlayerPrefs.SetString("Rod4", "four");
                Buy.SetActive(false);
                GunPlay.SetActive(true);
                Price[2].SetActive(false);
            }
        }
        if (id == 4)
        {
            if (PlayerPrefs.GetInt("Coins") >= 9000)
            {
                print("Rod 5");
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 9000);
                PlayerPrefs.SetString("Rod5", "five");
                Buy.SetActive(false);
                GunPlay.SetActive(true);
                Price[3].SetActive(false);
            }
        }

        // The coin label refreshes whether or not a purchase went through.
        CoinsText.text = string.Empty + PlayerPrefs.GetInt("Coins");
    }

    public void BackBtn()
    {

        MenuButtons.SetActive(true);

        Setting.SetActive(false);
    }


    /// <summary>
    /// Needs network reachability. With a connection, "SelectRod" 1 or 2 sets "Gun2" or "Gun3" and
    /// shows GunPlay. Other values change nothing.
    /// </summary>
    public void RewardedVideo()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            print("Net Availabale");
            if (PlayerPrefs.GetInt("SelectRod") == 1)
            {
                print("Bike 2");
                PlayerPrefs.SetString("Gun2", "two");
                Buy.SetActive(false);
                GunPlay.SetActive(true);
            }
            if (PlayerPrefs.GetInt("SelectRod") == 2)
            {
                print("Bike 3");
                PlayerPrefs.SetString("Gun3", "three");
                Buy.SetActive(false);
                GunPlay.SetActive(true);
            }

        }
        else
        {
            // Without a connection the Buy panel stays up and play stays hidden.
            print("Net Not Availabale");
            Buy.SetActive(true);
            GunPlay.SetActive(false);
        }
    }

    /// <summary>
    /// Returns from level selection to the main menu. It hides the mode, rod and level panels and
    /// resets "Mode" to 0. BackButtonRod and BackButtonMode do the same and differ only in the
    /// GameConstants flag they raise.
    /// </summary>
    public void BackButtonlevels()
    {
        ModeSelection.SetActive(false);
        RodeSelection.SetActive(false);
        Rod_3d.SetActive(false);
        GameConstants.IsDefault = true;
        foreach (GameObject t in levelSelectArr)
        {
            print("All Disable");
            MenuButtons.SetActive(true);
            t.SetActive(false);
            PlayerPrefs.SetInt("Mode", 0);
        }
    }
    public void BackButtonRod()
    {
        ModeSelection.SetActive(false);
        RodeSelection.SetActive(false);
        Rod_3d.SetActive(false);
        GameConstants.IsRodBack = true;
        foreach (GameObject t in levelSelectArr)
        {
            print("All Disable");
            MenuButtons.SetActive(true);
            t.SetActive(false);
            PlayerPrefs.SetInt("Mode", 0);
        }
    }
    public void BackButtonMode()
    {
        ModeSelection.SetActive(false);
        RodeSelection.SetActive(false);
        Rod_3d.SetActive(false);
        GameConstants.IsMode= true;
        foreach (GameObject t in levelSelectArr)
        {
            print("All Disable");
            MenuButtons.SetActive(true);
            t.SetActive(false);
            PlayerPrefs.SetInt("Mode", 0);
        }
    }
    /// <summary>
    /// Opens settings and clears adid on the shared instance rather than on this one.
    /// </summary>
    public void SettingButton()
    {
        Setting.SetActive(true);
        Obj.adid = 0;
    }

    /// <summary>
    /// Stores the rod shown in the carousel as the selection, then moves on to mode selection.
    /// </summary>
    public void RodNext()
    {
        PlayerPrefs.SetInt("SelectRod", tempCount);
        RodeSelection.SetActive(false);
        ModeSelection.SetActive(true);
        Rod_3d.SetActive(false);
    }
    /// <summary>
    /// Moves the carousel one rod forward and stops at the last one. Its first call also raises
    /// GameConstants.IsRodNext, unless SoundButtonClick already used the shared IsAd flag.
    /// </summary>
    public void nextaction()
    {
        if (tempCount < arrObjs.Length - 1)
        {
            tempCount++;
            displayItems();
        }
        if (IsAd == false)
        {
            print("Adcall");
            GameConstants.IsRodNext = true;
            IsAd = true;
        }
    }
    public void prevAction()
    {
        if (tempCount > 0)
        {
            tempCount--;
            displayItems();
        }
    }
    /// <summary>
    /// Pages forward in mode 1's level pages and stops at the last page. The numbered variants
    /// below do the same for levelArray2 to levelArray5, all with the shared levelcount.
    /// </summary>
    public void Nextlevl()
    {
        if (levelcount < levelArray.Length - 1)
        {
            levelcount++;
            leveldisplay();
        }
    }
    /// <summary>
    /// Pages back and stops at page 0.
    /// </summary>
    public void Prevlevl()
    {
        if (levelcount > 0)
        {
            levelcount--;
            leveldisplay();
        }
    }

    public void Nextlevl2()
    {
        if (levelcount < levelArray2.Length - 1)
        {
            levelcount++;
            levelDisplay2();
        }
    }
    public void Prevlevl2()
    {
        if (levelcount > 0)
        {
            levelcount--;
            levelDisplay2();
        }
    }

    public void Nextlevl3()
    {
        if (levelcount < levelArray3.Length - 1)
        {
            levelcount++;
            levelDisplay3();
        }
    }
    public void Prevlevl3()
    {
        if (levelcount > 0)
        {
            levelcount--;
            levelDisplay3();
        }
    }

    public void Nextlevl4()
    {
        if (levelcount < levelArray4.Length - 1)
        {
            levelcount++;
            levelDisplay4();
        }
    }
    public void Prevlevl4()
    {
        if (levelcount > 0)
        {
            levelcount--;
            levelDisplay4();
        }
    }

    public void Nextlevl5()
    {
        if (levelcount < levelArray5.Length - 1)
        {
            levelcount++;
            levelDisplay5();
        }
    }
    public void Prevlevl5()
    {
        if (levelcount > 0)
        {
            levelcount--;
            levelDisplay5();
        }
    }

    /// <summary>
    /// Activates only the page at levelcount and deactivates the rest. With 3 pages and levelcount
    /// 1, pages 0 and 2 are hidden. The numbered variants work the same way on their own arrays.
    /// </summary>
    void leveldisplay()
    {
        for(int i = 0; i < levelArray.Length; i++)
        {
            if(i == levelcount)
            {
                levelArray[i].SetActive(true);
            }else
            {
                levelArray[i].SetActive(false);
            }
        }
    }
    void levelDisplay2()
    {
        for (int i = 0; i < levelArray2.Length; i++)
        {
            if (i == levelcount)
            {
                levelArray2[i].SetActive(true);
            }
            else
            {
                levelArray2[i].SetActive(false);
            }
        }
    }
    void levelDisplay3()
    {
        for (int i = 0; i < levelArray3.Length; i++)
        {
            if (i == levelcount)
            {
                levelArray3[i].SetActive(true);
            }
            else
            {
                levelArray3[i].SetActive(false);
            }
        }
    }
    void levelDisplay4()
    {
        for (int i = 0; i < levelArray4.Length; i++)
        {
            if (i == levelcount)
            {
                levelArray4[i].SetActive(true);
            }
            else
            {
                levelArray4[i].SetActive(false);
            }
        }
    }
    void levelDisplay5()
    {
        for (int i = 0; i < levelArray5.Length; i++)
        {
            if (i == levelcount)
            {
                levelArray5[i].SetActive(true);
            }
            else
            {
                levelArray5[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows only the rod at tempCount and writes that index to "SelectRod". It then sets id and
    /// the price and buy UI: an owned rod, or rod 0, shows GunPlay, and an unowned rod shows its
    /// own price tag and Buy.
    /// </summary>
    void displayItems()
    {
        for (int i = 0; i < arrObjs.Length; i++)
        {
            if (i == tempCount)
            {
                arrObjs[i].SetActive(true);
                // The stored value is read straight back below, so every branch tests the shown
                // rod's index.
                PlayerPrefs.SetInt("SelectRod", i);
                if (PlayerPrefs.GetInt("SelectRod") == 0)
                {
                    // Rod 0 has no price, so every price tag is hidden.
                    foreach (GameObject t in Price)
                    {
                        t.SetActive(false);
                    }

                }
                // Rod k uses ownership key "Rod" + (k + 1) and Price[k - 1]. For tempCount 2 that
                // is id 2, "Rod3" == "three" and Price[1].
                if (PlayerPrefs.GetInt("SelectRod") == 1)
                {
                    id = 1;
                    if (PlayerPrefs.GetString("Rod2") == "two")
                    {
                        Buy.SetActive(false);
                        GunPlay.SetActive(true);
                        Price[0].SetActive(false);
                    }
                    else
                    {
                        Price[0].SetActive(true);
                        Price[1].SetActive(false);
                        Price[2].SetActive(false);
                        Price[3].SetActive(false);
                        Buy.SetActive(true);
                        GunPlay.SetActive(false);
                    }
                }
                if (PlayerPrefs.GetInt("SelectRod") == 2)
                {
                    id = 2;
                    if (PlayerPrefs.GetString("Rod3") == "three")
                    {
                        Buy.SetActive(false);
                        GunPlay.SetActive(true);
                        Price[1].SetActive(false);
                    }
                    else
                    {
                        Price[1].SetActive(true);
                        Price[0].SetActive(false);
                        Price[2].SetActive(false);
                        Price[3].SetActive(false);
                        Buy.SetActive(true);
                        GunPlay.SetActive(false);
                    }
                }
                if (PlayerPrefs.GetInt("SelectRod") == 3)
                {
                    id = 3;
                    if (PlayerPrefs.GetString("Rod4") == "four")
                    {
                        Buy.SetActive(false);
                        GunPlay.SetActive(true);
                        Price[2].SetActive(false);
                    }
                    else
                    {
                        Price[2].SetActive(true);
                        Price[0].SetActive(false);
                        Price[1].SetActive(false);
                        Price[3].SetActive(false);
                        Buy.SetActive(true);
                        GunPlay.SetActive(false);
                    }
                }
                if (PlayerPrefs.GetInt("SelectRod") == 4)
                {
                    id = 4;
                    if (PlayerPrefs.GetString("Rod5") == "five")
                    {
                        Buy.SetActive(false);
                        GunPlay.SetActive(true);
                        Price[3].SetActive(false);
                    }
                    else
                    {
                        Price[3].SetActive(true);
                        Price[0].SetActive(false);
                        Price[1].SetActive(false);
                        Price[2].SetActive(false);
                        Buy.SetActive(true);
                        GunPlay.SetActive(false);
                    }
                }
                // Rod 5 needs Price to hold five entries.
                if (PlayerPrefs.GetInt("SelectRod") == 5)
                {
                    id = 5;
                    if (PlayerPrefs.GetString("Rod6") == "six")
                    {
                        Buy.SetActive(false);
                        GunPlay.SetActive(true);
                        Price[4].SetActive(false);
                    }
                    else
                    {
                        Price[4].SetActive(true);
                        Price[0].SetActive(false);
                        Price[1].SetActive(false);
                        Price[2].SetActive(false);
                        Price[3].SetActive(false);
                        Buy.SetActive(true);
                        GunPlay.SetActive(false);
                    }
                }
                // Rod 0 counts as owned, so play is always offered for it.
                if (PlayerPrefs.GetInt("SelectRod") == 0)
                {
                    Buy.SetActive(false);
                    GunPlay.SetActive(true);
                }
            }
            else
            {
                arrObjs[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the image for Mode, from 1 to levelimage.Length, and hides the others. Unlike ModeBtns
    /// it stores nothing.
    /// </summary>
    public void Nextbuttonpress(int Mode)
    {
        if (Mode <= levelimage.Length)
        {
            for (int i = 0; i < levelimage.Length; i++)
            {
                levelimage[i].SetActive(false);
            }
            levelimage[Mode - 1].SetActive(true);
        }
    }

    /// <summary>
    /// Handles a mode choice. It stores Mode and shows its image, then ModeSelect opens its panel
    /// or starts loading. LevelStatus locks levels beyond the count, and falsefunction unlocks the
    /// mode when it qualifies. That order lets the unlock override the locks.
    /// </summary>
    public void ModeBtns(int Mode)
    {
        PlayerPrefs.SetInt("Mode", Mode);
        if (Mode <= levelimage.Length)
        {
            for (int i = 0; i < levelimage.Length; i++)
            {
                levelimage[i].SetActive(false);
            }
            levelimage[Mode - 1].SetActive(true);
        }

        GameConstants.currentModeNumber = Mode;

        GameConstants.currentModeNumber = PlayerPrefs.GetInt("Mode");

        ModeSelect();
       print("key display - " + PlayerPrefs.GetInt("Mode"));
        LevelStatus();
        falsefunction();
    }
    /// <summary>
    /// Mode 6 loads GamePlay straight away without a level panel. Any other stored mode opens
    /// levelSelectArr[Mode - 1].
    /// </summary>
    public void ModeSelect()
	{
		GameConstants.currentModeNumber = PlayerPrefs.GetInt("Mode");
		if (GameConstants.currentModeNumber == 6)
		{
			ModeSelection.SetActive(false);
			Loading.SetActive(true);
			StartCoroutine(LoadScene1());
		}
		else
		{
            levelSelectArr[PlayerPrefs.GetInt("Mode")-1].SetActive(true);
            print(PlayerPrefs.GetInt("Mode"));
            ModeSelection.SetActive(false);
        }
	}
	/// <summary>
	/// Stores the chosen level under the key for the current mode: "Level", "LevelStream",
	/// "LevelBoat", "LevelSnow" or "LevelForest". It then shows the loading screen, hides all level
	/// panels and loads GamePlay. For a mode outside 1 to 5 no level key is written, but the load
	/// still starts.
	/// </summary>
	public void levelBtns(int id)
	{
		GameConstants.currentModeNumber = PlayerPrefs.GetInt("Mode");
		if (GameConstants.currentModeNumber == 1)
		{
			PlayerPrefs.SetInt("Level", id);
		}
		else if (GameConstants.currentModeNumber == 2)
		{
			PlayerPrefs.SetInt("LevelStream", id);
		}
		else if (GameConstants.currentModeNumber == 3)
		{
			PlayerPrefs.SetInt("LevelBoat", id);
		}
		else if (GameConstants.currentModeNumber == 4)
		{
			PlayerPrefs.SetInt("LevelSnow", id);
		}
		else if (GameConstants.currentModeNumber == 5)
		{
			PlayerPrefs.SetInt("LevelForest", id);
        }
        Loading.SetActive(true);
        foreach (GameObject t in levelSelectArr)
        {
            t.SetActive(false);

        }
        // "Count" is reset to 0 before every level start.
        PlayerPrefs.SetInt("Count", 0);
        StartCoroutine(LoadScene1());
    }
    /// <summary>
    /// Opens one of six fixed web pages for values 1 to 6. Any other value does nothing.
    /// </summary>
    public void OpenLink(int value)
    {
        if (value == 1)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fishing.game");
        }
        if (value == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }
        if (value == 3)
        {
            Application.OpenURL("https://www.facebook.com/examplestudio");
        }
        if (value == 4)
        {
            Application.OpenURL("https://plus.google.com/u/1/000000000000000000000");
        }
        if (value == 5)
        {
            Application.OpenURL("https://twitter.com/examplestudio");
        }
        if (value == 6)
        {
            Application.OpenURL("http://studio.example/privacy-policy.html");
        }
    }
}
