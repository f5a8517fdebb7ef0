/*
 * Runs one fishing level scene. At start it reads the chosen mode, level, rod and bought textures
 * from PlayerPrefs, turns on the matching level, fish and player objects, and sets the static
 * countdown time and catch target for that level. A coroutine that restarts itself counts the time
 * down each frame while isUpdate is set and runs the timed snow-mode events. When time runs out it
 * shows a rewarded-video offer, and if the offer's loading bar fills first the game-over scene
 * loads. Help, pause, resume, next, menu and restart handlers change isUpdate and Time.timeScale
 * together, and OnNext and OnMenu raise each mode's saved unlock counter by at most one step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene controller. The static instance and the static time let other code reach the running
/// manager and its clock without a reference.
/// </summary>
public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Panels switched by the handlers below: StartPanal or HelpBg for the first-time objective,
    /// ObjectiveDescription for the info text, RewardedPopup with its Loading bar for the time-out
    /// offer, UrgentCallBg for the snow event, and PauseDialog and RateUs for their buttons.
    /// </summary>
    public GameObject StartPanal, VideoAdMessage, ObjectiveDescription, levelComplete, fail, RewardedBtn, PauseDialog, RateUs, RewardedPopup, HelpBg, Gameplay, UrgentCallBg;
    [Header("=> Game Levels")]
    public GameObject[] Levels;
    [Header("=> SpawnPoints")]
    public GameObject[] SpawnPoint;
    [Header("=> Fishes & Color Fishes")]
    public GameObject[] FishesMode;
    [Header("=> Fishes & Color Fishes")]
    public GameObject[] BoatFishesLevel, ColorFishes;
    /// <summary>
    /// Indexed by the SelectRod key like Player, so each rod brings its own control set.
    /// </summary>
    public GameObject[] GamePlayControls;
    private int count = 0, j = 0;
    /// <summary>
    /// Seconds left on the countdown. It is static, so it lasts past the scene, and a level that no
    /// branch matches starts with whatever value was left.
    /// </summary>
    public static float time;
    public Text TimeText, CountText, CoinsTxt;
    /// <summary>
    /// Gate for the countdown in TimerCall. It also stays false during the help screen shown before
    /// a mode's first level.
    /// </summary>
    private bool isUpdate = false;
    /// <summary>
    /// Set when the time-out shows the rewarded offer, so the offer appears only once until
    /// RewardedCall clears it.
    /// </summary>
    private bool isAds = false;
    static bool Iswin = false;
    AsyncOperation async = null;
    /// <summary>
    /// Bar on the rewarded popup. TimerCall fills it while the Rewarded key is 1 and leaves the
    /// scene when it is full.
    /// </summary>
    public Image Loading;
    FisherScript obj;

    /// <summary>
    /// Indexed by SelectRod. WalkPlayer is turned on next to Player only in stream mode.
    /// </summary>
    public GameObject[] Player;
    public GameObject[] WalkPlayer;

    /// <summary>
    /// Objective texts by index: 0 simple, 1 stream, 2 to 4 boat, 5 and 6 snow, 7 forest.
    /// LoadGameData and InfoButton use the same mapping.
    /// </summary>
    [SerializeField] private string[] _objectives;
    [SerializeField] private Text _gameObjectives;

    [SerializeField]
    public Material[] Skybox;

    /// <summary>
    /// Frame counters for the two snow-mode time windows in TimerCall. Nothing resets them in this
    /// scene, so each window acts once per scene load.
    /// </summary>
    int urgentCallFrames = 0, fishHideFrames = 0;
    /// <summary>
    /// mainTexture[k] gets purchasestex[2k] or purchasestex[2k+1] in LoadGameData, so purchasestex
    /// needs two textures per material.
    /// </summary>
    public Material[] mainTexture;
    public Texture[] purchasestex;
    /// <summary>
    /// Set by the first GameManager to wake. A later one leaves the existing value in place.
    /// </summary>
    public static GameManager instance;
    private void Awake()
    {
        // Cleared first so a Rewarded value of 1 left by an earlier time-out does not make
        // TimerCall start filling the loading bar at once.
        PlayerPrefs.SetInt("Rewarded", 0);
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // Must run before the timer chain starts, because its first step reads the isUpdate and
        // time that this sets.
        LoadGameData();
        // The one timer chain of the scene. It counts down only while isUpdate is set, which
        // LoadGameData decides; when help is shown, StartingGame sets it later.
        StartCoroutine(TimerCall());
    }
    /// <summary>
    /// Builds the level from saved choices, then picks time, catch target and help screen by mode.
    /// The setup runs when SpawnPoint is assigned, or when all the other listed arrays are, because
    /// || binds looser than the chain of &amp;&amp;. If neither holds, it clears mode and level and
    /// loads the Menu scene.
    /// </summary>
    void LoadGameData()
    {
        // load New Game 

        if (Player != null && Levels != null && FishesMode != null && GamePlayControls != null && Player != null && BoatFishesLevel != null && ColorFishes != null || SpawnPoint != null)
        {
            print(GameConstants.currentModeNumber);
            // The help keys are set to 0 on each load, so the Help checks in the mode branches
            // below see 0 during this call.
            PlayerPrefs.SetInt("Help", 0);
            PlayerPrefs.SetInt("HelpStream", 0);
            PlayerPrefs.SetInt("HelpSnow", 0);
            PlayerPrefs.SetInt("HelpBoat", 0);
            PlayerPrefs.SetInt("HelpForest", 0);
            // Time.timeScale stays the same across scene loads, so this clears a 0 left by an
            // earlier scene.
            Time.timeScale = 1;
            // SelectRod picks both the player and its controls. With no saved key it reads 0, the
            // first rod.
            Player[PlayerPrefs.GetInt("SelectRod")].SetActive(true);
            GamePlayControls[PlayerPrefs.GetInt("SelectRod")].SetActive(true);
            // Mode defaults to 1 here. With no saved mode, the player spawns at SpawnPoint[0], and
            // Levels[0] and FishesMode[0] are turned on.
            Player[PlayerPrefs.GetInt("SelectRod")].transform.position = SpawnPoint[PlayerPrefs.GetInt("Mode", 1) - 1].transform.position;
            Levels[PlayerPrefs.GetInt("Mode", 1) - 1].SetActive(true);
            FishesMode[PlayerPrefs.GetInt("Mode", 1) - 1].SetActive(true);
            // Read without a default, so a missing key gives 0 and none of the mode branches below
            // matches, even though the objects above were set up for mode 1.
            GameConstants.currentModeNumber = PlayerPrefs.GetInt("Mode");
            print("Afterbuytex1" + PlayerPrefs.GetInt("3rd_tex") + PlayerPrefs.GetString("3rd_text"));
            // A bought texture needs its flag string to be "true" and its material's choice key to
            // be 3 or 4. 3 picks the first texture of the pair and 4 the second. Example: 5th_tex
            // at 4 with 6th_text "true" gives material 1 purchasestex[3]. Since one key can't be
            // both 3 and 4, the two checks for a material never both apply.
            if (PlayerPrefs.GetString("3rd_text") == "true" && PlayerPrefs.GetInt("3rd_tex") == 3)
            {
                print("blue");
                mainTexture[0].mainTexture= purchasestex[0];
            }

            if (PlayerPrefs.GetString("4th_text") == "true" && PlayerPrefs.GetInt("3rd_tex") == 4)
            {
                print("red");
                mainTexture[0].mainTexture = purchasestex[1];
            }

            if (PlayerPrefs.GetString("5th_text") == "true" && PlayerPrefs.GetInt("5th_tex") == 3)
            {
                mainTexture[1].mainTexture = purchasestex[2];
            }

            if (PlayerPrefs.GetString("6th_text") == "true" && PlayerPrefs.GetInt("5th_tex") == 4)
            {
                mainTexture[1].mainTexture = purchasestex[3];
            }

            if (PlayerPrefs.GetString("7th_text") == "true" && PlayerPrefs.GetInt("7th_tex") == 3)
            {
                mainTexture[2].mainTexture = purchasestex[4];
            }

            if (PlayerPrefs.GetString("8th_text") == "true" && PlayerPrefs.GetInt("7th_tex") == 4)
            {
                mainTexture[2].mainTexture = purchasestex[5];
            }

            if (PlayerPrefs.GetString("9th_text") == "true" && PlayerPrefs.GetInt("9th_tex") == 3)
            {
                mainTexture[3].mainTexture = purchasestex[6];
            }

            if (PlayerPrefs.GetString("10th_text") == "true" && PlayerPrefs.GetInt("9th_tex") == 4)
            {
                mainTexture[3].mainTexture = purchasestex[7];
            }



            // Mode 6 gets a fixed 30-second clock that counts down from the start. None of the
            // mode branches below match it.
            if (GameConstants.currentModeNumber == 6)
            {
                Time.timeScale = 1;
                isUpdate = true;
                time = 30f;
            }
            // Each mode branch copies its own level key into currentLevelNumber before calling its
            // handler, because the handlers read only that field.
            if (GameConstants.currentModeNumber == 1)
            {
                GameConstants.currentLevelNumber = PlayerPrefs.GetInt("Level");
                ModeHandlingSimple();
                RenderSettings.skybox = Skybox[0];
                // The first level starts with the clock stopped while the objective panel is up.
                // StartingGame starts it.
                if (PlayerPrefs.GetInt("Level") == 1)
                {
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("Help") == 0)
                    {
                        _gameObjectives.text = _objectives[0];
                        StartPanal.SetActive(true);
                    }
                }
                else
                {
                    isUpdate = true;
                }

            }
            else if (GameConstants.currentModeNumber == 2)
            {
                GameConstants.currentLevelNumber = PlayerPrefs.GetInt("LevelStream");
                print("Current level No. - " + GameConstants.currentLevelNumber + "--" + time);
                ModeHandlingStream();
                // Stream is the only mode that also turns on the walking player.
                WalkPlayer[PlayerPrefs.GetInt("SelectRod")].SetActive(true);
                RenderSettings.skybox = Skybox[2];
                if (PlayerPrefs.GetInt("LevelStream") == 1)
                {
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("HelpStream") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[1];

                        StartPanal.SetActive(true);
                    }
                }
                else
                {
                    isUpdate = true;
                }

            }
            else if (GameConstants.currentModeNumber == 3)
            {
                GameConstants.currentLevelNumber = PlayerPrefs.GetInt("LevelBoat");
                print("Current level No. - " + GameConstants.currentLevelNumber);
                ModeHandlingBoat();
                RenderSettings.skybox = Skybox[2];
                if (PlayerPrefs.GetInt("LevelBoat") == 1)
                {
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("HelpBoat") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[2];
                        StartPanal.SetActive(true);
                    }
                }
                else if (PlayerPrefs.GetInt("LevelBoat") == 5)
                {
                    // This branch never sets isUpdate, so the clock keeps its starting value of
                    // false until StartingGame runs. HelpBg is shown here instead of StartPanal.
                    if (PlayerPrefs.GetInt("HelpBoat") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[3];
                        HelpBg.SetActive(true);
                    }
                }
                else if (PlayerPrefs.GetInt("LevelBoat") == 11)
                {
                    if (PlayerPrefs.GetInt("HelpBoat") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[4];
                        HelpBg.SetActive(true);
                    }
                }
                else
                {
                    isUpdate = true;
                }

            }
            else if (GameConstants.currentModeNumber == 4)
            {
                GameConstants.currentLevelNumber = PlayerPrefs.GetInt("LevelSnow");
                print("Current level No. - " + GameConstants.currentLevelNumber);
                // Snow mode also copies the spawn point's rotation, not only its position.
                Player[PlayerPrefs.GetInt("SelectRod")].transform.rotation = SpawnPoint[PlayerPrefs.GetInt("Mode", 1) - 1].transform.rotation;
                ModeHandlingSnow();
                RenderSettings.skybox = Skybox[1];
                if (PlayerPrefs.GetInt("LevelSnow") == 1)
                {
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("HelpSnow") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[5];
                        StartPanal.SetActive(true);
                    }
                }
                else if (PlayerPrefs.GetInt("LevelSnow") == 11)
                {
                    // Level 11 also stops the clock while HelpBg shows the second snow objective.
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("HelpSnow") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[6];
                        HelpBg.SetActive(true);
                    }
                }

                else
                {
                    print("else");
                    isUpdate = true;
                }
            }
            else if (GameConstants.currentModeNumber == 5)
            {
                GameConstants.currentLevelNumber = PlayerPrefs.GetInt("LevelForest");
                print("Current level No. - " + GameConstants.currentLevelNumber);
                ModeHandlingForest();
                RenderSettings.skybox = Skybox[0];
                if (PlayerPrefs.GetInt("LevelForest") == 1)
                {
                    isUpdate = false;
                    if (PlayerPrefs.GetInt("HelpForest") == 0)
                    {
                        print("Help");
                        _gameObjectives.text = _objectives[7];
                        StartPanal.SetActive(true);
                    }
                }
                else
                {
                    isUpdate = true;
                }

            }
            // Sent after the mode branch has read the level being started.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("Current Mode Name - ", GameConstants.currentModeNumber);
            parameters.Add("Current Level # - ", GameConstants.currentLevelNumber);
            Analytics.CustomEvent("Game Play Start", parameters);
        }
        else
        {
            print("GamePlay Get Null So Go to MainMenu");


            // Both are cleared so the menu receives no mode or level.
            GameConstants.currentModeNumber = 0;
            GameConstants.currentLevelNumber = 0;
            SceneManager.LoadScene("Menu");
        }
    }
    void AdsManager_rewardedCompleted()
    {

    }

    /// <summary>
    /// Sets time and TotalEnemy for simple mode. Levels 1 to 10 use the level number as the target,
    /// so level 7 needs 7 fish in 35 seconds. Levels 11 to 20 need 8 fish. A level outside 1 to 20
    /// sets nothing and keeps the old time and target.
    /// </summary>
    void ModeHandlingSimple()
    {

        if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 2)
        {

            time = 40;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("Level");
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            print(" 1 - 5 -- " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 3 && GameConstants.currentLevelNumber <= 5)
        {
            time = 70;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("Level");
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            print(" 1 - 5 -- " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 6 && GameConstants.currentLevelNumber <= 10)
        {
            time = 35;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("Level");
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            print(" 6 - 10 - " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 15)
        {

            GameConstants.TotalEnemy = 8;
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            time = 150;
            print(" 11 - 15");


        }
        else if (GameConstants.currentLevelNumber >= 16 && GameConstants.currentLevelNumber <= 20)
        {
            GameConstants.TotalEnemy = 8;
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            time = 300;
            print(" 16 - 20  " + GameConstants.TotalEnemy);
        }

    }
    /// <summary>
    /// Stream mode. Levels 1 to 5 use their own number as the target. Levels 6 to 10 and 16 to 20
    /// have small fixed targets and turn on ColorFishes[0]; for example, level 18 needs 3 fish in
    /// 40 seconds. Levels 11 to 15 set time and target one by one, from 2 fish in 85 seconds up to
    /// 8 in 180.
    /// </summary>
    void ModeHandlingStream()
    {
        if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 2)
        {

            time = 40;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelStream");
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            print(" 1 - 5 -- " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 3 && GameConstants.currentLevelNumber <= 5)
        {
            time = 70;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelStream");
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            print(" 1 - 5 -- " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 6 && GameConstants.currentLevelNumber <= 10)
        {
            time = 35;
            if (GameConstants.currentLevelNumber == 6)
            {
                GameConstants.TotalEnemy = 1;
            }
            if (GameConstants.currentLevelNumber == 7)
            {
                GameConstants.TotalEnemy = 2;
            }
            if (GameConstants.currentLevelNumber == 8)
            {
                GameConstants.TotalEnemy = 3;
            }
            if (GameConstants.currentLevelNumber == 9)
            {
                GameConstants.TotalEnemy = 4;
            }
            if (GameConstants.currentLevelNumber == 10)
            {
                GameConstants.TotalEnemy = 4;
            }
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            ColorFishes[0].SetActive(true);
            print(" 6 - 10 - " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 15)
        {
            if (GameConstants.currentLevelNumber == 11)
            {
                GameConstants.TotalEnemy = 2;
                time = 85f;
            }
            if (GameConstants.currentLevelNumber == 12)
            {
                GameConstants.TotalEnemy = 4;
                time = 90;
            }
            if (GameConstants.currentLevelNumber == 13)
            {
                GameConstants.TotalEnemy = 5;
                time = 140;
            }
            if (GameConstants.currentLevelNumber == 14)
            {
                GameConstants.TotalEnemy = 6;
                time = 150;
            }
            if (GameConstants.currentLevelNumber == 15)
            {
                GameConstants.TotalEnemy = 8;
                time = 180;
            }
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            print(" 11 - 15 - " + time + "--" + GameConstants.currentLevelNumber);
        }
        else if (GameConstants.currentLevelNumber >= 16 && GameConstants.currentLevelNumber <= 20)
        {

            time = 40;

            if (GameConstants.currentLevelNumber == 16)
            {
                GameConstants.TotalEnemy = 1;
            }
            if (GameConstants.currentLevelNumber == 17)
            {
                GameConstants.TotalEnemy = 2;
            }
            if (GameConstants.currentLevelNumber == 18)
            {
                GameConstants.TotalEnemy = 3;
            }
            if (GameConstants.currentLevelNumber == 19)
            {
                GameConstants.TotalEnemy = 4;
            }
            if (GameConstants.currentLevelNumber == 20)
            {
                GameConstants.TotalEnemy = 4;
            }
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            ColorFishes[0].SetActive(true);
            print(" 16 - 20  " + GameConstants.TotalEnemy);
        }
    }
    /// <summary>
    /// Boat mode. Levels 1 to 10 share the fish group BoatFishesLevel[5]. Levels 11 to 20 choose
    /// group, target and time by position in a block of five, so levels 13 and 18 both use group 2,
    /// target 3 and 140 seconds.
    /// </summary>
    void ModeHandlingBoat()
    {
        if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 10)
        {
            BoatFishesLevel[5].SetActive(true);
            if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 2)
            {

                time = 40;
                GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelBoat");
                CountText.text = "0 / " + GameConstants.TotalEnemy;
                print(" 1 - 5 -- " + GameConstants.TotalEnemy);
            }
            else if (GameConstants.currentLevelNumber >= 3 && GameConstants.currentLevelNumber <= 5)
            {
                time = 70;
                GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelBoat");
                CountText.text = "0 / " + GameConstants.TotalEnemy;
                print(" 1 - 5 -- " + GameConstants.TotalEnemy);
            }
            else if (GameConstants.currentLevelNumber == 6)
            {
                time = 110;
                GameConstants.TotalEnemy = 5;
            }
            else if (GameConstants.currentLevelNumber == 7)
            {
                time = 110;
                GameConstants.TotalEnemy = 5;
            }
            else if (GameConstants.currentLevelNumber == 8)
            {
                time = 95;
                GameConstants.TotalEnemy = 4;
            }
            else if (GameConstants.currentLevelNumber == 9)
            {
                time = 95;
                GameConstants.TotalEnemy = 4;
            }
            else if (GameConstants.currentLevelNumber == 10)
            {
                time = 100;
                GameConstants.TotalEnemy = 4;
            }
            // Written again after the inner branches so levels 6 to 10, which set no text of their
            // own, still show their target.
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            print(" 6 - 10 - " + GameConstants.TotalEnemy);
        }
        else if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 20)
        {
            if (GameConstants.currentLevelNumber == 11 || GameConstants.currentLevelNumber == 16)
            {
                BoatFishesLevel[0].SetActive(true);
                GameConstants.TotalEnemy = 1;
                time = 100;
            }
            else if (GameConstants.currentLevelNumber == 12 || GameConstants.currentLevelNumber == 17)
            {
                BoatFishesLevel[1].SetActive(true);
                GameConstants.TotalEnemy = 2;
                time = 105;
            }
            else if (GameConstants.currentLevelNumber == 13 || GameConstants.currentLevelNumber == 18)
            {
                BoatFishesLevel[2].SetActive(true);
                GameConstants.TotalEnemy = 3;
                time = 140;
            }
            else if (GameConstants.currentLevelNumber == 14 || GameConstants.currentLevelNumber == 19)
            {
                BoatFishesLevel[3].SetActive(true);
                GameConstants.TotalEnemy = 4;
                time = 170;
            }
            else if (GameConstants.currentLevelNumber == 15 || GameConstants.currentLevelNumber == 20)
            {
                BoatFishesLevel[4].SetActive(true);
                GameConstants.TotalEnemy = 5;
                time = 220;
            }
            CountText.text = "0 / " + GameConstants.TotalEnemy;
            print(" 11 - 15 - " + time + "--" + GameConstants.currentLevelNumber);
        }
    }
    /// <summary>
    /// Snow mode. Every level past 2 starts at 180 seconds or more, so its countdown passes through
    /// the event windows in TimerCall. Levels 1 and 2 start at 40 and never reach them. Levels 11
    /// to 20 also turn on ColorFishes[4].
    /// </summary>
    void ModeHandlingSnow()
    {
        if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 10)
        {
            if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 2)
            {
                time = 40;
                GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelSnow");
            }
            else if (GameConstants.currentLevelNumber >= 3 && GameConstants.currentLevelNumber <= 5)
            {
                time = 180;
                GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelSnow");
            }
            else if (GameConstants.currentLevelNumber == 6)
            {
                time = 200;
                GameConstants.TotalEnemy = 2;
            }
            else if (GameConstants.currentLevelNumber == 7)
            {
                time = 210;
                GameConstants.TotalEnemy = 3;
            }
            else if (GameConstants.currentLevelNumber == 8)
            {
                time = 205;
                GameConstants.TotalEnemy = 4;
            }
            else if (GameConstants.currentLevelNumber == 9)
            {
                time = 230;
                GameConstants.TotalEnemy = 5;
            }
            else if (GameConstants.currentLevelNumber == 10)
            {
                time = 230;
                GameConstants.TotalEnemy = 6;
            }
            // For levels 1 to 10 the text is set only after the inner branch has picked the
            // target.
            CountText.text = "0 / " + GameConstants.TotalEnemy;
        }
        else if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 20)
        {
            if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 12)
            {
                print("Enter");
                time = 210;
                GameConstants.TotalEnemy = 2;
            }
            else if (GameConstants.currentLevelNumber >= 13 && GameConstants.currentLevelNumber <= 14)
            {
                time = 230;
                GameConstants.TotalEnemy = 3;
            }
            else if (GameConstants.currentLevelNumber == 15)
            {
                time = 230;
                GameConstants.TotalEnemy = 4;
            }
            else if (GameConstants.currentLevelNumber == 16)
            {
                time = 220;
                GameConstants.TotalEnemy = 2;
            }
            else if (GameConstants.currentLevelNumber == 17)
            {
                time = 230;
                GameConstants.TotalEnemy = 3;
            }
            else if (GameConstants.currentLevelNumber == 18)
            {
                time = 240;
                GameConstants.TotalEnemy = 4;
            }
            else if (GameConstants.currentLevelNumber == 19)
            {
                time = 250;
                GameConstants.TotalEnemy = 5;
            }
            else if (GameConstants.currentLevelNumber == 20)
            {
                time = 260;
                GameConstants.TotalEnemy = 6;
            }
            ColorFishes[4].SetActive(true);
            CountText.text = "0 / " + GameConstants.TotalEnemy;

        }
    }

    /// <summary>
    /// Forest mode uses the same level bands as stream mode with its own times. ColorFishes[3] is
    /// turned on for every level, even one outside 1 to 20.
    /// </summary>
    void ModeHandlingForest()
    {

        if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 2)
        {

            time = 40;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelForest");
            CountText.text = "0 / " + GameConstants.TotalEnemy;
        }
        else if (GameConstants.currentLevelNumber >= 3 && GameConstants.currentLevelNumber <= 5)
        {
            time = 70;
            GameConstants.TotalEnemy = PlayerPrefs.GetInt("LevelForest");
            CountText.text = "0 / " + GameConstants.TotalEnemy;
        }
        else if (GameConstants.currentLevelNumber >= 6 && GameConstants.currentLevelNumber <= 10)
        {
            time = 35;
            if (GameConstants.currentLevelNumber == 6)
            {
                GameConstants.TotalEnemy = 1;
            }
            if (GameConstants.currentLevelNumber == 7)
            {
                GameConstants.TotalEnemy = 2;
            }
            if (GameConstants.currentLevelNumber == 8)
            {
                GameConstants.TotalEnemy = 3;
            }
            if (GameConstants.currentLevelNumber == 9)
            {
                GameConstants.TotalEnemy = 4;
            }
            if (GameConstants.currentLevelNumber == 10)
            {
                GameConstants.TotalEnemy = 4;
            }
            CountText.text = "0 / " + GameConstants.TotalEnemy;
        }
        else if (GameConstants.currentLevelNumber >= 11 && GameConstants.currentLevelNumber <= 15)
        {
            if (GameConstants.currentLevelNumber == 11)
            {
                GameConstants.TotalEnemy = 2;
                time = 100;
            }
            if (GameConstants.currentLevelNumber == 12)
            {
                GameConstants.TotalEnemy = 4;
                time = 105;
            }
            if (GameConstants.currentLevelNumber == 13)
            {
                GameConstants.TotalEnemy = 4;
                time = 140;
            }
            if (GameConstants.currentLevelNumber == 14)
            {
                GameConstants.TotalEnemy = 5;
                time = 170;
            }
            if (GameConstants.currentLevelNumber == 15)
            {
                GameConstants.TotalEnemy = 5;
                time = 220;
            }
            CountText.text = "0 / " + GameConstants.TotalEnemy;
        }
        else if (GameConstants.currentLevelNumber >= 16 && GameConstants.currentLevelNumber <= 20)
        {

            time = 55;

            if (GameConstants.currentLevelNumber == 16)
            {
                GameConstants.TotalEnemy = 1;
            }
            if (GameConstants.currentLevelNumber == 17)
            {
                GameConstants.TotalEnemy = 2;
            }
            if (GameConstants.currentLevelNumber == 18)
            {
                GameConstants.TotalEnemy = 3;
            }
            if (GameConstants.currentLevelNumber == 19)
            {
                GameConstants.TotalEnemy = 4;
            }
            if (GameConstants.currentLevelNumber == 20)
            {
                GameConstants.TotalEnemy = 4;
            }
            CountText.text = "0 / " + GameConstants.TotalEnemy;
        }
        ColorFishes[3].SetActive(true);
    }

    /// <summary>
    /// Static, and it only logs. It changes no state.
    /// </summary>
    public static void GameWin()
    {
        Debug.LogError("GameManager Receive Message Win");

    }
    /// <summary>
    /// Pauses the game and swaps the start panel for the objective text. StartingGame closes it and
    /// resumes. The Help key set here is set back to 0 by LoadGameData on the next load.
    /// </summary>
    public void HelpCall()
    {
        Time.timeScale = 0f;
        StartPanal.SetActive(false);
        ObjectiveDescription.SetActive(true);
        PlayerPrefs.SetInt("Help", 1);
    }
    /// <summary>
    /// Pauses and stops the countdown, then shows the objective for the current mode and level
    /// range. In boat mode, levels 1 to 4 show text 2, levels 5 to 10 text 3 and levels 11 to 20
    /// text 4. A level outside every range shows no panel but still leaves the game paused.
    /// </summary>
    public void InfoButton()
    {
        Time.timeScale = 0f;
        isUpdate = false;
        if (GameConstants.currentModeNumber == 1)
        {
            if (PlayerPrefs.GetInt("Level") >= 1 && PlayerPrefs.GetInt("Level") <= 20)
            {
                print("Help");
                _gameObjectives.text = _objectives[0];
                ObjectiveDescription.SetActive(true);
            }
        }
        else if (GameConstants.currentModeNumber == 2)
        {
            if (PlayerPrefs.GetInt("LevelStream") >= 1 && PlayerPrefs.GetInt("LevelStream") <= 20)
            {
                print("Help");
                _gameObjectives.text = _objectives[1];
                ObjectiveDescription.SetActive(true);
            }
        }
        else if (GameConstants.currentModeNumber == 3)
        {
            if (PlayerPrefs.GetInt("LevelBoat") >= 1 && PlayerPrefs.GetInt("LevelBoat") < 5)
            {
                print("Help");
                _gameObjectives.text = _objectives[2];
                ObjectiveDescription.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("LevelBoat") >= 5 && PlayerPrefs.GetInt("LevelBoat") <= 10)
            {
                print("Help");
                _gameObjectives.text = _objectives[3];
                ObjectiveDescription.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("LevelBoat") >= 11 && PlayerPrefs.GetInt("LevelBoat") <= 20)
            {
                print("Help");
                _gameObjectives.text = _objectives[4];
                ObjectiveDescription.SetActive(true);
            }
        }
        else if (GameConstants.currentModeNumber == 4)
        {
            if (PlayerPrefs.GetInt("LevelSnow") >= 1 && PlayerPrefs.GetInt("LevelSnow") <= 10)
            {
                print("Help");
                _gameObjectives.text = _objectives[5];
                ObjectiveDescription.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("LevelSnow") >= 11 && PlayerPrefs.GetInt("LevelSnow") <= 20)
            {
                print("Help");
                _gameObjectives.text = _objectives[6];
                ObjectiveDescription.SetActive(true);
            }
        }
        else if (GameConstants.currentModeNumber == 5)
        {
            if (PlayerPrefs.GetInt("LevelForest") >= 1 && PlayerPrefs.GetInt("LevelForest") <= 20)
            {
                print("Help");
                _gameObjectives.text = _objectives[7];
                ObjectiveDescription.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Each run does one step and then starts itself again, so the one chain that Start begins
    /// runs once per frame for the scene's lifetime.
    /// </summary>
    IEnumerator TimerCall()
    {
        // A zero wait ends on a later frame, so the chain advances once per frame.
        yield return new WaitForSeconds(0.0f);

        if (isUpdate)
        {
            // Time.deltaTime is 0 while Time.timeScale is 0, so a pause freezes the clock even
            // when isUpdate is set.
            time -= Time.deltaTime;
            int minutes = Mathf.FloorToInt(time / 60f);
            // Example: time 95.4 gives minutes 1 and seconds FloorToInt(35.4) = 35, shown as "01 :
            // 35".
            int seconds = Mathf.FloorToInt(time - minutes * 60);
            TimeText.text = string.Format("{0:00} : {1:00} ", minutes, seconds);

            // isAds stops this from firing again on every later frame once time has run out.
            if (time <= 0 && !isAds)
            {
                print("fail");
                Time.timeScale = 0;
                RewardedBtn.GetComponent<Animation>().Play();
                RewardedPopup.SetActive(true);
                // Rewarded at 1 starts the loading bar in the block below, in this same step.
                PlayerPrefs.SetInt("Rewarded", 1);

                isAds = true;
                GameConstants.IsControl = true;
            }
            if (PlayerPrefs.GetInt("Rewarded") == 1)
            {
                print("Calling,");
                // The fill grows by a fixed 0.003 per step, not per second, and only while
                // isUpdate is true. fillAmount is clamped to 1, so on the 334th step it equals 1
                // exactly and the equality test holds.
                Loading.fillAmount = Loading.fillAmount + 0.003f;
                if (Loading.fillAmount == 1)
                {
                    print("Filling");
                    RewardedPopup.SetActive(false);
                    Loading.fillAmount = 0;
                    PlayerPrefs.SetInt("Rewarded", 0);
                    isUpdate = false;
                    GameConstants.IsControl = true;
                    GameConstants.Isfail = true;
                    // Isfail and IsControl are static, so they stay set after the scene changes.
                    Application.LoadLevel("GameOverScene");
                }
            }
        }

        // These snow-mode events run even when isUpdate is false, because they are outside that
        // block. urgentCallFrames and fishHideFrames count frames spent in each window, and only
        // the first frame acts.
        if (GameConstants.currentModeNumber == 4)
        {
            if (GameConstants.currentLevelNumber >= 1 && GameConstants.currentLevelNumber <= 20)
            {
                // First window: time from 150 down to 100. On its first frame it shows fish group
                // 2 and the urgent popup and pauses the game; UrgentPopup resumes it. Nothing
                // happens between 90 and 100.
                if (time >= 100f && time <= 150f)
                {


                    urgentCallFrames++;
                    print("Timer For Fishes Catching");
                    if (urgentCallFrames == 1)
                    {
                        print("Fish Active");
                        ColorFishes[2].SetActive(true);
                        UrgentCallBg.SetActive(true);
                        Time.timeScale = 0;
                    }
                }
                else if (time >= 60f && time < 90f)
                {
                    // Second window: time below 90 and at least 60. Its first frame hides group 2
                    // and takes 20 seconds off, so 89.98 becomes 69.98. That is still inside the
                    // window, and the counter keeps it from acting a second time.
                    fishHideFrames++;
                    print("Timer < 100");
                    if (fishHideFrames == 1)
                    {
                        print(count);
                        print("Fish Hide Times Up");
                        ColorFishes[2].SetActive(false);
                        time = time - 20f;
                    }
                }
            }
        }

        // Restarting here keeps one chain running. A second StartCoroutine(TimerCall()) anywhere
        // would take deltaTime off twice per frame and double the countdown speed.
        StartCoroutine(TimerCall());
    }
    /// <summary>
    /// Closes the snow urgent popup and undoes the pause that TimerCall set.
    /// </summary>
    public void UrgentPopup()
    {
        UrgentCallBg.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Starts or resumes the countdown of the timer chain that Start began.
    /// </summary>
    public void StartingGame()
    {
        Time.timeScale = 1f;
        isUpdate = true;
        StartPanal.SetActive(false);
        ObjectiveDescription.SetActive(false);
    }
    /// <summary>
    /// After opening the store page, hides the prompt and saves Rate as 1.
    /// </summary>
    public void YesrateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.real.fishingsimulator.wild.fishing");
        RateUs.SetActive(false);
        PlayerPrefs.SetInt("Rate", 1);
        Analytics.CustomEvent("User Press Yess Btn to Rate in Game Play", new Dictionary<string, object>());
    }
    public void NorateUs()
    {
        RateUs.SetActive(false);
    }
    public void PlayButton()
    {

    }
    public void SkipButton()
    {

    }
    /// <summary>
    /// Raises the current mode's unlock counter by one only while it is below the level just
    /// played: unlocklevelsBoat 3 with LevelBoat 4 becomes 4, and a counter already at 4 stays.
    /// Then clears Count and down, sets Next to "true" and loads build index 1.
    /// </summary>
    public void OnNext()
    {
        Time.timeScale = 1f;
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            PlayerPrefs.SetInt("down", 0);
            PlayerPrefs.SetInt("Count", 0);
            if (PlayerPrefs.GetInt("unlocklevels") < PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("unlocklevels", PlayerPrefs.GetInt("unlocklevels") + 1);
                PlayerPrefs.Save();
            }
        }
        else if (PlayerPrefs.GetInt("Mode") == 2)
        {
            PlayerPrefs.SetInt("down", 0);
            PlayerPrefs.SetInt("Count", 0);
            if (PlayerPrefs.GetInt("unlocklevelsStream") < PlayerPrefs.GetInt("LevelStream"))
            {
                PlayerPrefs.SetInt("unlocklevelsStream", PlayerPrefs.GetInt("unlocklevelsStream") + 1);
                PlayerPrefs.Save();
            }
        }
        else if (PlayerPrefs.GetInt("Mode") == 3)
        {
            PlayerPrefs.SetInt("down", 0);
            PlayerPrefs.SetInt("Count", 0);
            if (PlayerPrefs.GetInt("unlocklevelsBoat") < PlayerPrefs.GetInt("LevelBoat"))
            {
                PlayerPrefs.SetInt("unlocklevelsBoat", PlayerPrefs.GetInt("unlocklevelsBoat") + 1);
                PlayerPrefs.Save();
            }
        }
        else if (PlayerPrefs.GetInt("Mode") == 4)
        {
            PlayerPrefs.SetInt("down", 0);
            PlayerPrefs.SetInt("Count", 0);
            if (PlayerPrefs.GetInt("unlocklevelsSnow") < PlayerPrefs.GetInt("LevelSnow"))
            {
                PlayerPrefs.SetInt("unlocklevelsSnow", PlayerPrefs.GetInt("unlocklevelsSnow") + 1);
                PlayerPrefs.Save();
            }
        }
        else if (PlayerPrefs.GetInt("Mode") == 5)
        {
            PlayerPrefs.SetInt("down", 0);
            PlayerPrefs.SetInt("Count", 0);
            if (PlayerPrefs.GetInt("unlocklevelsForest") < PlayerPrefs.GetInt("LevelForest"))
            {
                PlayerPrefs.SetInt("unlocklevelsForest", PlayerPrefs.GetInt("unlocklevelsForest") + 1);
                PlayerPrefs.Save();
            }
        }

        // These statics last past the scene, so they are reset before the next one loads.
        GameConstants.IsControl = false;
        GameConstants.EnemyCount = 0;
        PlayerPrefs.SetString("Next", "true");
        Application.LoadLevel(1);
    }
    /// <summary>
    /// Goes to SplashScene without touching unlock progress, unlike OnMenu.
    /// </summary>
    public void HomeButton()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Count", 0);
        GameConstants.IsHome = true;
        PlayerPrefs.SetInt("down", 0);
        GameConstants.IsControl = false;
        GameConstants.IsHome = true;
        Application.LoadLevel("SplashScene");
        Analytics.CustomEvent("Back to Menu From Game Play");
    }
    public void OnMenu()
    {
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("Count", 0);
        GameConstants.IsHome = true;
        // Advances the unlock key of the mode being played, as OnNext does.
        string modeKey = new string[] { "", "", "Stream", "Boat", "Snow", "Forest", "" }[PlayerPrefs.GetInt("Mode")];
        // The lookup needs Mode from 0 to 6. Modes 0, 1 and 6 use the plain keys, so mode 1
        // compares unlocklevels with Level, and mode 4 compares unlocklevelsSnow with LevelSnow.
        if (PlayerPrefs.GetInt("unlocklevels" + modeKey) < PlayerPrefs.GetInt("Level" + modeKey))
        {
            PlayerPrefs.SetInt("unlocklevels" + modeKey, PlayerPrefs.GetInt("unlocklevels" + modeKey) + 1);
            PlayerPrefs.Save();
        }
        else
        {
            // Writes back the same value, so the counter stays put once it has caught up with the
            // level.
            PlayerPrefs.SetInt("unlocklevels" + modeKey, PlayerPrefs.GetInt("unlocklevels" + modeKey) + 0);
        }
        PlayerPrefs.SetInt("down", 0);
        GameConstants.IsHome = true;
        // Application.LoadLevel does not switch scenes right away, so the statics set after it
        // still take effect before the new scene runs.
        Application.LoadLevel("SplashScene");
        GameConstants.IsControl = false;
        GameConstants.EnemyCount = 0;
        Analytics.CustomEvent("Back to Menu From Game Play");
    }
    /// <summary>
    /// Stops the countdown without ending the timer chain. Resume lets it count again.
    /// </summary>
    public void Pause()
    {
        isUpdate = false;
        GameConstants.IsControl = true;
        Time.timeScale = 0;
        PauseDialog.SetActive(true);
        GameConstants.IsPause = true;
        // AdsCall waits in real time, which still passes while Time.timeScale is 0.
        StartCoroutine(AdsCall());
        Analytics.CustomEvent("Pause Btn Pressed");
    }
    IEnumerator AdsCall()
    {
        yield return new WaitForSecondsRealtime(0.01f);
        AdsManager.adsManager.showAd();
    }
    /// <summary>
    /// Undoes Pause. It sets isUpdate with no check, so the clock runs after any dialog this button
    /// closes.
    /// </summary>
    public void Resume()
    {
        isUpdate = true;

        Time.timeScale = 1f;
        GameConstants.IsControl = false;
        PauseDialog.SetActive(false);
        Analytics.CustomEvent("Resume Btn Pressed");
    }
    /// <summary>
    /// Opens one of five outside pages picked by value 1 to 5. Any other value does nothing.
    /// </summary>
    public void OpenLink(int value)
    {
        if (value == 1)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.real.raft.survival.simulator");
        }
        if (value == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }
        if (value == 3)
        {
            Application.OpenURL("https://www.facebook.com/ExampleStudio");
        }
        if (value == 4)
        {
            Application.OpenURL("https://plus.google.com/u/1/000000000000000000000");
        }
        if (value == 5)
        {
            Application.OpenURL("https://twitter.com/ExampleStudio");
        }
    }



    ////Ads Start Here!
    void OnEnable()
    {
        // Subscribes only if the AdsManager object already exists when this component is enabled.
        // OnDisable makes the same check before unsubscribing.
        if (AdsManager.adsManager)
        {
            AdsManager.rewardedCompleted += HandleonRewardedVideoViewedSuccessfull;
        }
    }

    void OnDisable()
    {
        if (AdsManager.adsManager)
        {
            AdsManager.rewardedCompleted -= HandleonRewardedVideoViewedSuccessfull;
        }
    }

    /// <summary>
    /// Resets the loading bar before RewardedCall, so a later time-out fills it from 0.
    /// </summary>
    void HandleonRewardedVideoViewedSuccessfull()
    {

        print("Rewarded Video Call");
        Loading.fillAmount = 0;
        GameConstants.IsControl = false;

        StartCoroutine(RewardedCall());
    }
    public void RewardedVideo() // grants 40 extra seconds once the rewarded video has been watched
    {
        // Only a carrier or local-network connection lets this run. With no connection the method
        // does nothing.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            print("Rewarded call");
            if (Advertisement.IsReady())
            {
                AdsManager.adsManager.showUnityRewardedAd();
            }
            else
            {
                // Shows the no-ad message. failTxt hides it after one real second, which passes
                // even while the game is paused.
                VideoAdMessage.SetActive(true);
                StartCoroutine(failTxt());
                StopCoroutine(failTxt());
                Analytics.CustomEvent("Rewarded Not Available");
            }
            Gameplay.SetActive(true);
        }
    }
    IEnumerator failTxt()
    {
        yield return new WaitForSecondsRealtime(1);
        VideoAdMessage.SetActive(false);
    }
    /// <summary>
    /// After a zero wait, closes the popup, clears Rewarded to stop the loading bar, adds 40
    /// seconds and restarts the clock. A time-out at -0.01 resumes at 39.99. Clearing isAds lets a
    /// later time-out offer the video again.
    /// </summary>
    IEnumerator RewardedCall()
    {
        yield return new WaitForSeconds(0f);
        RewardedPopup.SetActive(false);
        fail.SetActive(false);
        PlayerPrefs.SetInt("Rewarded", 0);
        time = time + 40f;
        Time.timeScale = 1f;
        isUpdate = true;
        isAds = false;
        Analytics.CustomEvent("Rewarded Video Btn Pressed");
    }
    /// <summary>
    /// Clears the static counters and the Count and Call keys, then reloads the current scene
    /// index, so LoadGameData runs the same mode and level again.
    /// </summary>
    public void Restart()
    {
        GameConstants.EnemyCount = 0;
        GameConstants.IsControl = false;
        levelComplete.SetActive(false);
        fail.SetActive(false);
        PlayerPrefs.SetInt("Count", 0);
        PlayerPrefs.SetInt("Call", 0);
        Application.LoadLevel(Application.loadedLevel);
        Analytics.CustomEvent("User Restart level");

    }


    IEnumerator CallText()
    {
        yield return new WaitForSeconds(3f);
    }
}
