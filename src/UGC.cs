/*
 * Drives the main menu scene. It mirrors the settings and cosmetic choices kept on UGC2.Instance
 * into the UI, and Update writes the player's carousel pages back to it every frame. Popups for
 * rate-us, coins, level-up and daily reward open through Animator states and close through
 * coroutines that wait 0.3 seconds, then shrink and hide the panel. Rewarded-video results arrive
 * as flags on UGC2.Instance that Update polls and clears. Play Now, the room buttons, Continue and
 * New Game all launch through five loader methods, which charge the entry bet, pick three opponent
 * avatars and load the "begin" scene.
 */
using Assets.SimpleAndroidNotifications;
using AMR;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;
using UnityEngine.SceneManagement;

public class UGC : MonoBehaviour
{
    #region fields
    /// <summary>
    /// Fetched in Awake from sound_Bg, music_Bg, notif_Bg and fast_bg. LoadPref and the four toggle
    /// methods play their on and off states, so these must be set before LoadPref runs.
    /// </summary>
    Animator soundAnim, musicAnim, notifAnim, fastAnim;
    /// <summary>
    /// Set in the inspector. acilisKorumasi is switched off in Start and switched on by each loader
    /// just before the scene change. claimx2's interactable state and label alpha follow
    /// rewarded-video readiness, checked each frame in Update.
    /// </summary>
    public GameObject sound_Bg, music_Bg, notif_Bg, fast_bg, claimx2, dailygift, acilisKorumasi;
    /// <summary>
    /// Much of the class reaches into these objects by child index. The room buttons are children 2
    /// to 5 of rooms' child 1. The coin, rated, level and dailyReward popups use child 0 as an
    /// overlay that is switched on with the popup, and child 1 as the panel whose scale shows or
    /// hides it. Reordering children in the hierarchy changes which element each line touches.
    /// </summary>
    public GameObject deck, back, table, music, profile, playerPic, playerPic2, user, profileBg, rooms, level, watchAndEarn, canvas, coin, dailyReward, rate, rated;
    /// <summary>
    /// continuePop opens from Start when a saved game can be continued. continuePop2 opens in place
    /// of a launch when Play Now or a room button is pressed while canContinue is true.
    /// </summary>
    public GameObject continuePop, continuePop2;
    /// <summary>
    /// userEntered becomes true once the name Text is non-empty and never goes back to false. After
    /// that, Update copies that text into the shared user name every frame. coinGained is only ever
    /// set to false, in Start and in CoinGained.
    /// </summary>
    bool userEntered, coinGained;
    /// <summary>
    /// The play and room buttons each set one of these and clear the other four, so at most one is
    /// true. NewGame reads them to decide which launch to run after it clears the save.
    /// </summary>
    bool playNowClicked, redRoomClicked, blueRoomClicked, turquoiseRoomClicked, greenRoomClicked;
    /// <summary>
    /// Taken from the level popup's first child in Start.
    /// </summary>
    BoxCollider2D touchdetector;
    #endregion

    #region Awake
    /// <summary>
    /// Needs UGC2.Instance to exist already, because it reads the stored name, the settings flags
    /// and the four selections from it.
    /// </summary>
    void Awake()
    {
        // All launch flags start cleared, so NewGame does nothing until a play or room button
        // records a choice.
        playNowClicked = false;
        redRoomClicked = false;
        blueRoomClicked = false;
        turquoiseRoomClicked = false;
        greenRoomClicked = false;
        userEntered = false;

        // The animators must be fetched before LoadPref runs a few lines below, because LoadPref
        // plays states on all four of them.
        soundAnim = sound_Bg.GetComponent<Animator>();
        musicAnim = music_Bg.GetComponent<Animator>();
        notifAnim = notif_Bg.GetComponent<Animator>();
        fastAnim = fast_bg.GetComponent<Animator>();

        // The profile header label and the editable name Text both start with the stored name.
        // Update treats a non-empty name Text as a name that has been entered.
        profileBg.transform.GetChild(0).GetComponent<Text>().text = UGC2.Instance.userName;
        user.GetComponent<Text>().text = UGC2.Instance.userName;

        // Shows the stored music, sound, notification and fast-mode flags on the toggles without
        // changing the flags. It also sets the music AudioSource's mute from isMusic.
        LoadPref();

        // Selections are stored starting at 1, while HorizontalScrollSnap pages start at 0. For
        // example, selectedDeck 2 opens the deck carousel on page 1, and selectedProfile 12 opens
        // the profile carousel on page 11.
        deck.GetComponent<HorizontalScrollSnap>().StartingScreen = UGC2.Instance.selectedDeck -1;
        back.GetComponent<HorizontalScrollSnap>().StartingScreen = UGC2.Instance.selectedBack -1;
        table.GetComponent<HorizontalScrollSnap>().StartingScreen = UGC2.Instance.selectedTable -1;
        profile.GetComponent<HorizontalScrollSnap>().StartingScreen = UGC2.Instance.selectedProfile -1;
    }
    #endregion

    #region Start
    /// <summary>
    /// Runs after every object's Awake. It resets some state for the menu, syncs the rewarded-video
    /// button and decides which popup, if any, opens first.
    /// </summary>
    void Start()
    {
        // Hides acilisKorumasi whenever the menu is entered. Every loader turns it back on right
        // before SceneManager.LoadScene.
        acilisKorumasi.transform.gameObject.SetActive(false);

        // Logs a GameStart event each time the menu scene starts.
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("GameStart").SetEventAction("Game Start"));
        coinGained = false;
        touchdetector = level.transform.GetChild(0).GetComponent<BoxCollider2D>();
        // Resets the stored back, deck and table choices to 1 after Awake has already used them to
        // set the carousels' starting pages. Update rewrites all three from the carousels' current
        // pages every frame, so this value only lasts until the first Update.
        UGC2.Instance.selectedBack = UGC2.Instance.selectedDeck = UGC2.Instance.selectedTable = 1;
        userEntered = false;

        // selectedProfile counts from 1, so profile 1 shows avatars[0]. The avatars list must hold
        // at least selectedProfile sprites, or this index throws.
        playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[UGC2.Instance.selectedProfile - 1];

        // Requests a rewarded video, then sets the Watch and Earn button from the ready state at
        // this moment. Update checks readiness again on every frame after this.
        AMRSDK.loadRewardedVideo();

        if (AMRSDK.isRewardedVideoReady())
        {
            // When the video is ready, the button is enabled and its label is fully opaque. When
            // it is not, the button is disabled and the label alpha drops to 165 of 255, so it
            // looks dimmed.
            watchAndEarn.GetComponent<Button>().interactable = true;
            watchAndEarn.transform.GetChild(0).GetComponent<Text>().color = new Color32(229, 177, 247, 255);
        }
        else
        {
            watchAndEarn.GetComponent<Button>().interactable = false;
            watchAndEarn.transform.GetChild(0).GetComponent<Text>().color = new Color32(229, 177, 247, 165);
        }

        // The rate-us popup is shown once per request. The flag and the win and loss counts are
        // cleared as soon as the popup opens, so it does not reopen on the next menu visit unless
        // showRateUs is set to true again.
        if (UGC2.Instance.showRateUs)
        {
            rate.GetComponent<Animator>().Play("rateUs open");
            UGC2.Instance.showRateUs = false;
            UGC2.Instance.gameWon = 0;
            UGC2.Instance.gameLost = 0;
        }

        // When a saved game can be continued, the first continue popup opens at once. Its
        // Continue, Menu or NewGame button decides what happens next.
        if(UGC2.Instance.canContinue)
        {
            continuePop.GetComponent<Animator>().Play("continue_open");
        }
    }
    #endregion

    #region Continue
    /// <summary>
    /// Resumes the saved game. It reads the GameInfo stored in gameInfo.dat, returns that game's
    /// bet to the coin count, and calls the loader whose entry bet matches it.
    /// </summary>
    public void Continue()
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("GameStart").SetEventAction("ContinueGame"));
        // continueGame is set before any loader runs, so it is already true when the "begin" scene
        // loads.
        UGC2.Instance.continueGame = true;
        BinaryFormatter bf = new BinaryFormatter();
        // FileMode.Open throws FileNotFoundException if gameInfo.dat does not exist, so this path
        // needs a saved file. The stream is closed right after a single Deserialize.
        FileStream file = File.Open(Application.persistentDataPath + "/gameInfo.dat", FileMode.Open);
        GameInfo data = (GameInfo)bf.Deserialize(file);
        file.Close();
        // The bet is refunded because the loader called next charges it again, so the net change
        // in coins is zero. Example: with 1200 coins and a saved bet of 1000, the count goes to
        // 2200 here, then RedRoom subtracts 1000 and leaves 1200.
        UGC2.Instance.coin += data.bet;
        // Bets map to rooms: 500 is Green, 1000 Red, 2500 Blue and 5000 Turquoise. Any other
        // value, including 100, falls to Load_Scene. With a bet of 100 the refund guarantees
        // Load_Scene passes its 100-coin check, and it then charges the 100 back.
        if(data.bet == 500)
        {
            GreenRoom();
        }
        else if(data.bet == 1000)
        {
            RedRoom();
        }
        else if(data.bet == 2500)
        {
            BlueRoom();
        }
        else if(data.bet == 5000)
        {
            TurquoiseRoom();
        }
        else
        {
            Load_Scene();
        }
    }
    #endregion

    #region Menu
    /// <summary>
    /// Declines the continue offer. It overwrites gameInfo.dat with a fresh GameInfo whose
    /// canContinue is false, clears the in-memory flag to match, and closes the first continue
    /// popup. On the next menu visit Start finds canContinue false and skips the popup.
    /// </summary>
    public void Menu()
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("GameStart").SetEventAction("DoNotContinue"));
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create truncates an existing file. The saved bet and the rest of the old GameInfo
        // are lost once the new object is serialized over it.
        FileStream file = File.Create(Application.persistentDataPath + "/gameInfo.dat");
        GameInfo data = new GameInfo();
        data.canContinue = false;
        UGC2.Instance.canContinue = false;
        bf.Serialize(file, data);
        file.Close();
        continuePop.GetComponent<Animator>().Play("continue_close");
    }
    #endregion

    #region New Game
    /// <summary>
    /// Same save reset as Menu, then runs the launch the player chose before continuePop2 opened.
    /// The flags are tested in a fixed order, but each button clears the other four, so the order
    /// never matters.
    /// </summary>
    public void NewGame()
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("GameStart").SetEventAction("NewGame"));
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/gameInfo.dat");
        GameInfo data = new GameInfo();
        data.canContinue = false;
        UGC2.Instance.canContinue = false;
        bf.Serialize(file, data);
        file.Close();
        // If NewGame is pressed from the popup that Start opened before any play or room button
        // was used, no flag is set and nothing loads.
        if (playNowClicked)
        {
            Load_Scene();
        }
        else if (redRoomClicked)
        {
            RedRoom();
        }
        else if (greenRoomClicked)
        {
            GreenRoom();
        }
        else if (blueRoomClicked)
        {
            BlueRoom();
        }
        else if (turquoiseRoomClicked)
        {
            TurquoiseRoom();
        }
    }
    #endregion

    #region Rated
    /// <summary>
    /// Runs 0.5 seconds after the rate button through Invoke, shows the thank-you popup and grants
    /// 1000 coins. Invoke looks the method up by its name string, so renaming Rated means updating
    /// that string too.
    /// </summary>
    void Rated()
    {
        rated.transform.GetChild(0).gameObject.SetActive(true);
        canvas.GetComponent<Animator>().Play("rated open");
        // Child 1 is the panel. It is reactivated and set back to full scale because RatedClose
        // leaves it at 0.0001 scale with its child 1 hidden.
        rated.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
        rated.transform.GetChild(1).gameObject.SetActive(true);
        rated.transform.GetChild(1).localScale = new Vector3(1, 1, 1);
        UGC2.Instance.coin += 1000;
    }

    /// <summary>
    /// Plays the close animation and waits 0.3 seconds for it. It then shrinks the panel to 0.0001
    /// scale and hides the overlay and the inner element, undoing what Rated turned on. Update
    /// starts it when a touch lands on the overlay's collider.
    /// </summary>
    IEnumerator RatedClose()
    {
        canvas.GetComponent<Animator>().Play("rated close");
        yield return new WaitForSeconds(0.3f);
        rated.transform.GetChild(1).localScale = new Vector3(0.0001f, 0.0001f, 1);
        rated.transform.GetChild(0).gameObject.SetActive(false);
        rated.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
    }
    /// <summary>
    /// Opens the store listing, closes the prompt and schedules Rated. The 1000 coins come from
    /// Rated half a second later, whatever happens in the store. rateUs false marks that the player
    /// no longer wants to be asked.
    /// </summary>
    public void OnRateButtonClick()
    {
        UGC2.Instance.rateUs = false;
        Application.OpenURL("market://details?id=com.QUAREVAN.BidWhist");
        rate.GetComponent<Animator>().Play("rateUs close");
        Invoke("Rated",0.5f);
    }
    /// <summary>
    /// Keeps rateUs true, so the player can be asked again later. It closes the prompt with no
    /// reward.
    /// </summary>
    public void OnNotNowButtonClick()
    {
        UGC2.Instance.rateUs = true;
        rate.GetComponent<Animator>().Play("rateUs close");
    }
    /// <summary>
    /// Like OnNotNowButtonClick, but sets rateUs to false. Neither path grants coins.
    /// </summary>
    public void OnNeverButtonClick()
    {
        UGC2.Instance.rateUs = false;
        rate.GetComponent<Animator>().Play("rateUs close");
    }

    #endregion

    #region OpenStore
    /// <summary>
    /// Only logs the event and plays the canvas's store animation. The store contents come from
    /// whatever that animation reveals.
    /// </summary>
    public void openStore()
    {
        GoogleAnalyticsV3.instance.LogEvent("Currency", "Store Opened", string.Empty, 1);
        canvas.GetComponent<Animator>().Play("store_pop_up");
    }
    #endregion

    #region Daily Reward
    /// <summary>
    /// Starts the double daily reward. No coins are added here. Update grants twice
    /// dailyRewardAmount when UGC2.Instance.dailyRewarded becomes true. daily_Reward marks that the
    /// rewarded video was started for the daily reward rather than for Watch and Earn.
    /// </summary>
    public void GetDouble()
    {
        GoogleAnalyticsV3.instance.LogEvent("Currency", "Daily Reward x2", string.Empty, 1);
        UGC2.Instance.daily_Reward = true;
        AMRSDK.showRewardedVideo();
    }

    /// <summary>
    /// The single daily reward path. Update's dailyRewarded branch repeats these same steps with
    /// twice the amount, so a change to one should be mirrored in the other.
    /// </summary>
    public void Claim()
    {
        GoogleAnalyticsV3.instance.LogEvent("Currency", "Daily Reward", string.Empty, 1);
        // Adds dailyRewardAmount exactly once per call. For example, an amount of 100 adds 100
        // here, against 200 through the double path.
        UGC2.Instance.coin += UGC2.Instance.dailyRewardAmount;
        dailygift.GetComponent<Animator>().Play("New State");
        // The claim moment is stored with the device's local clock.
        UGC2.Instance.time = DateTime.Now;
        // A reminder is scheduled 24 hours after the claim only when notifications are on. Turning
        // notifications off later does not cancel one already sent from here.
        if (UGC2.Instance.isNotif)
            NotificationManager.SendWithAppIcon(TimeSpan.FromHours(24), "Bid Whist", "Your daily bonus is ready to collect!", new Color32(118, 19, 180, 255), NotificationIcon.Bell);

        // Closes the reward popup after its 0.3-second close animation.
        StartCoroutine(DailyRewardClose());
    }
    #endregion

    #region Quit Game
    /// <summary>
    /// Saves through UGC2.Instance before quitting, so coins and choices are written first.
    /// Application.Quit has no effect in the Unity editor.
    /// </summary>
    public void QuitGame()
    {
        GoogleAnalyticsV3.instance.LogEvent("GameEnd", "Exit", string.Empty, 1);
        UGC2.Instance.Save();
        Application.Quit();
    }

    /// <summary>
    /// Closes the confirmation popup that Update opens when Escape is pressed.
    /// </summary>
    public void DontQuitGame()
    {
        GoogleAnalyticsV3.instance.LogEvent("GameEnd", "Don't Exit", string.Empty, 1);
        canvas.GetComponent<Animator>().Play("areyousure close");
    }
    #endregion

    #region Update
    /// <summary>
    /// Runs every frame and does all the polling the menu needs. It handles the reward flags, the
    /// Escape key, ad readiness, closing popups by touch, room locks based on coins, the player
    /// name, and the four carousels whose current pages become the stored selections.
    /// </summary>
    void Update()
    {
        // The double daily reward. The flag is cleared first so the payout happens once. Example:
        // with dailyRewardAmount 100 the player gets 200 here, where Claim would give 100.
        if (UGC2.Instance.dailyRewarded)
        {
            UGC2.Instance.dailyRewarded = false;
            UGC2.Instance.coin += 2 * UGC2.Instance.dailyRewardAmount;
            dailygift.GetComponent<Animator>().Play("New State");
            UGC2.Instance.time = DateTime.Now;
            if (UGC2.Instance.isNotif)
                NotificationManager.SendWithAppIcon(TimeSpan.FromHours(24), "Bid Whist", "Your daily bonus is ready to collect!", new Color32(118, 19, 180, 255), NotificationIcon.Bell);

            StartCoroutine(DailyRewardClose());
        }

        // GetKey is true on every frame the key is held, so the confirmation animation restarts on
        // each of those frames rather than once per press.
        if (Input.GetKey(KeyCode.Escape))
        {
            canvas.GetComponent<Animator>().Play("areyousure");
        }

        // claimx2 and watchAndEarn both follow video readiness. When no video is ready, claimx2's
        // label drops to alpha 77 and watchAndEarn's to 165, so both read as disabled.
        if (AMRSDK.isRewardedVideoReady())
        {
            watchAndEarn.GetComponent<Button>().interactable = true;
            claimx2.GetComponent<Button>().interactable = true;
            claimx2.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            watchAndEarn.transform.GetChild(0).GetComponent<Text>().color = new Color32(229, 177, 247, 255);
        }
        else
        {
            watchAndEarn.GetComponent<Button>().interactable = false;
            claimx2.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 77);
            claimx2.GetComponent<Button>().interactable = false;
            watchAndEarn.transform.GetChild(0).GetComponent<Text>().color = new Color32(229, 177, 247, 165);
        }
        // Pays Watch and Earn. CoinGained shows the popup, 50 coins are added, and the flag is
        // cleared so the payout happens once per rewarded video.
        if (UGC2.Instance.rewarded)
        {
            CoinGained();
            UGC2.Instance.coin += 50;
            UGC2.Instance.rewarded = false;
        }
        // Only a single touch counts, and only while the coin overlay (child 0) is active. The
        // touch is converted to world space. The popup closes only if the collider
        // Physics2D.OverlapPoint returns there is the overlay's own BoxCollider2D. A touch held
        // across several frames starts CoinClose on each of them until the overlay hides.
        if (Input.touchCount == 1 && coin.transform.GetChild(0).gameObject.activeSelf)
        {
            Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
            if (coin.transform.GetChild(0).GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(worldPoint))
            {
                StartCoroutine(CoinClose());
            }
        }
        // The same touch test, applied to the rated popup's overlay, which RatedClose then hides.
        if (Input.touchCount == 1 && rated.transform.GetChild(0).gameObject.activeSelf)
        {
            Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
            if (rated.transform.GetChild(0).GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(worldPoint))
            {
                StartCoroutine(RatedClose());
            }
        }

        // Room locks. The four blocks run in order and each later block overrides earlier ones, so
        // the final state matches the coin count. Rooms at children 2 to 5 need 500, 1000, 2500
        // and 5000, the bets GreenRoom, RedRoom, BlueRoom and TurquoiseRoom charge. Example: with
        // 1200 coins, the 500 block unlocks child 2 and the 1000 block unlocks child 3. The 2500
        // and 5000 blocks do not run, so children 4 and 5 stay locked.
        if (UGC2.Instance.coin < 500)
        {
            // Locking a room shows its child 2, drops the Text at child 3 and the Image at child 4
            // to alpha 100, and disables both the room's own Button and the Button on its child 1.
            // Unlocking reverses each of these steps.
            rooms.transform.GetChild(1).GetChild(2).GetChild(2).gameObject.SetActive(true);
            rooms.transform.GetChild(1).GetChild(2).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(2).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(2).GetComponent<Button>().interactable = false;
            rooms.transform.GetChild(1).GetChild(2).GetChild(1).GetComponent<Button>().interactable = false;

            rooms.transform.GetChild(1).GetChild(3).GetChild(2).gameObject.SetActive(true);
            rooms.transform.GetChild(1).GetChild(3).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(3).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(3).GetComponent<Button>().interactable = false;
            rooms.transform.GetChild(1).GetChild(3).GetChild(1).GetComponent<Button>().interactable = false;

            rooms.transform.GetChild(1).GetChild(4).GetChild(2).gameObject.SetActive(true);
            rooms.transform.GetChild(1).GetChild(4).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(4).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(4).GetComponent<Button>().interactable = false;
            rooms.transform.GetChild(1).GetChild(4).GetChild(1).GetComponent<Button>().interactable = false;

            rooms.transform.GetChild(1).GetChild(5).GetChild(2).gameObject.SetActive(true);
            rooms.transform.GetChild(1).GetChild(5).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(5).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(5).GetComponent<Button>().interactable = false;
            rooms.transform.GetChild(1).GetChild(5).GetChild(1).GetComponent<Button>().interactable = false;
        }
        // At 500 or more the first room unlocks, and the other three are locked again here so the
        // blocks below can decide them.
        if (UGC2.Instance.coin >= 500)
        {
            rooms.transform.GetChild(1).GetChild(2).GetChild(2).gameObject.SetActive(false);
            rooms.transform.GetChild(1).GetChild(2).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            rooms.transform.GetChild(1).GetChild(2).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            rooms.transform.GetChild(1).GetChild(2).GetComponent<Button>().interactable = true;
            rooms.transform.GetChild(1).GetChild(2).GetChild(1).GetComponent<Button>().interactable = true;

            rooms.transform.GetChild(1).GetChild(3).GetChild(2).gameObject.SetActive(true);
            rooms.transform.GetChild(1).GetChild(3).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(3).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(3).GetComponent<Button>().interactable = false;
            rooms.transform.GetChild(1).GetChild(3).GetChild(1).GetComponent<Button>().interactable = false;

            rooms.transform.GetChild(1).GetChild(4).GetChild(2).gameObject.SetActive(true);
            rooms.transform.GetChild(1).GetChild(4).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(4).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(4).GetComponent<Button>().interactable = false;
            rooms.transform.GetChild(1).GetChild(4).GetChild(1).GetComponent<Button>().interactable = false;

            rooms.transform.GetChild(1).GetChild(5).GetChild(2).gameObject.SetActive(true);
            rooms.transform.GetChild(1).GetChild(5).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(5).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(5).GetComponent<Button>().interactable = false;
            rooms.transform.GetChild(1).GetChild(5).GetChild(1).GetComponent<Button>().interactable = false;
        }
        // At 1000 or more the second room (child 3) unlocks, and children 4 and 5 are locked again
        // for the next blocks.
        if (UGC2.Instance.coin >= 1000)
        {
            rooms.transform.GetChild(1).GetChild(3).GetChild(2).gameObject.SetActive(false);
            rooms.transform.GetChild(1).GetChild(3).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            rooms.transform.GetChild(1).GetChild(3).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            rooms.transform.GetChild(1).GetChild(3).GetComponent<Button>().interactable = true;
            rooms.transform.GetChild(1).GetChild(3).GetChild(1).GetComponent<Button>().interactable = true;

            rooms.transform.GetChild(1).GetChild(4).GetChild(2).gameObject.SetActive(true);
            rooms.transform.GetChild(1).GetChild(4).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(4).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(4).GetComponent<Button>().interactable = false;
            rooms.transform.GetChild(1).GetChild(4).GetChild(1).GetComponent<Button>().interactable = false;

            rooms.transform.GetChild(1).GetChild(5).GetChild(2).gameObject.SetActive(true);
            rooms.transform.GetChild(1).GetChild(5).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(5).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(5).GetComponent<Button>().interactable = false;
            rooms.transform.GetChild(1).GetChild(5).GetChild(1).GetComponent<Button>().interactable = false;
        }
        // At 2500 or more child 4 unlocks, and only child 5 stays locked for the last block.
        if(UGC2.Instance.coin >= 2500)
        {
            rooms.transform.GetChild(1).GetChild(4).GetChild(2).gameObject.SetActive(false);
            rooms.transform.GetChild(1).GetChild(4).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            rooms.transform.GetChild(1).GetChild(4).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            rooms.transform.GetChild(1).GetChild(4).GetComponent<Button>().interactable = true;
            rooms.transform.GetChild(1).GetChild(4).GetChild(1).GetComponent<Button>().interactable = true;

            rooms.transform.GetChild(1).GetChild(5).GetChild(2).gameObject.SetActive(true);
            rooms.transform.GetChild(1).GetChild(5).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(5).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 100);
            rooms.transform.GetChild(1).GetChild(5).GetComponent<Button>().interactable = false;
            rooms.transform.GetChild(1).GetChild(5).GetChild(1).GetComponent<Button>().interactable = false;
        }
        // At 5000 or more child 5 unlocks. No later block locks it again.
        if(UGC2.Instance.coin >= 5000)
        {
            rooms.transform.GetChild(1).GetChild(5).GetChild(2).gameObject.SetActive(false);
            rooms.transform.GetChild(1).GetChild(5).GetChild(3).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            rooms.transform.GetChild(1).GetChild(5).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            rooms.transform.GetChild(1).GetChild(5).GetComponent<Button>().interactable = true;
            rooms.transform.GetChild(1).GetChild(5).GetChild(1).GetComponent<Button>().interactable = true;
        }
        // Once the name Text is non-empty, the profile label gets the stored name and userEntered
        // latches true. The label is written before the next line copies the new text, so it shows
        // the previous frame's name for one frame.
        if (user.GetComponent<Text>().text != string.Empty)
        {
            profileBg.transform.GetChild(0).GetComponent<Text>().text = UGC2.Instance.userName;
            userEntered = true;
        }
        // After the latch, the typed name is copied into the shared userName every frame, even if
        // the field is later emptied.
        if (userEntered) { UGC2.Instance.userName = user.GetComponent<Text>().text; }
        // Deck carousel. Page n stores selectedDeck n+1, scales that card to 1 and the other three
        // to 0.9, and tints its six images white while the others get grey 150. A page outside 0
        // to 3 matches no case and leaves everything as it was.
        switch (deck.GetComponent<HorizontalScrollSnap>()._currentPage)
        {
            case 0:

                // Page 0 gives deck choice 1. Awake turns this back into StartingScreen 0 on the
                // next visit.
                UGC2.Instance.selectedDeck = 1;
                deck.transform.GetChild(0).GetChild(0).localScale = new Vector3(1, 1, 0);
                deck.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                deck.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                deck.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);

                deck.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(3).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                deck.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                deck.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                deck.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);


                break;
            case 1:

                UGC2.Instance.selectedDeck = 2;
                deck.transform.GetChild(0).GetChild(1).localScale = new Vector3(1, 1, 0);
                deck.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                deck.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                deck.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);

                deck.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(3).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(5).GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                deck.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                deck.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                deck.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                break;
            case 2:

                UGC2.Instance.selectedDeck = 3;
                deck.transform.GetChild(0).GetChild(2).localScale = new Vector3(1, 1, 0);
                deck.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                deck.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                deck.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);

                deck.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(3).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(5).GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                deck.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                deck.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                deck.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                break;
            case 3:

                // The last deck page gives choice 4, the highest value this carousel can store.
                UGC2.Instance.selectedDeck = 4;
                deck.transform.GetChild(0).GetChild(3).localScale = new Vector3(1, 1, 0);
                deck.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                deck.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                deck.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);

                deck.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(2).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(4).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(3).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                deck.transform.GetChild(0).GetChild(3).GetChild(5).GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                deck.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                deck.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(2).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                deck.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(4).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                deck.transform.GetChild(0).GetChild(1).GetChild(5).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                break;
        }
        // Back carousel. It uses the same scheme as the deck, but each card has three images
        // instead of six.
        switch (back.GetComponent<HorizontalScrollSnap>()._currentPage)
        {
            case 0:

                // Page 0 stores back choice 1. Unselected cards go to 0.9 scale and grey 150.
                UGC2.Instance.selectedBack = 1;
                back.transform.GetChild(0).GetChild(0).localScale = new Vector3(1, 1, 0);
                back.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                back.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                back.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);

                back.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                back.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                back.transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                back.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                back.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                back.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(3).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(3).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                break;
            case 1:

                UGC2.Instance.selectedBack = 2;
                back.transform.GetChild(0).GetChild(1).localScale = new Vector3(1, 1, 0);
                back.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                back.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                back.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);

                back.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                back.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                back.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                back.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                back.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                back.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(3).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(3).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                break;
            case 2:

                UGC2.Instance.selectedBack = 3;
                back.transform.GetChild(0).GetChild(2).localScale = new Vector3(1, 1, 0);
                back.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                back.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                back.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);

                back.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                back.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                back.transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                back.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                back.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                back.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(3).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(3).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                break;
            case 3:

                // The last back page stores 4, which Awake converts to StartingScreen 3.
                UGC2.Instance.selectedBack = 4;
                back.transform.GetChild(0).GetChild(3).localScale = new Vector3(1, 1, 0);
                back.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                back.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                back.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);

                back.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                back.transform.GetChild(0).GetChild(3).GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                back.transform.GetChild(0).GetChild(3).GetChild(2).GetComponent<Image>().color = new Color32(255, 255, 255, 255);

                back.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                back.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                back.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(1).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                back.transform.GetChild(0).GetChild(1).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                break;
        }
        // Table carousel. Each card's Image sits on the card itself rather than on its children,
        // and unselected cards shrink to 0.8 instead of 0.9.
        switch (table.GetComponent<HorizontalScrollSnap>()._currentPage)
        {
            case 0:
                // Page 0 stores table 1. Load_Scene copies this choice into currTable, while the
                // room loaders use fixed table numbers.
                UGC2.Instance.selectedTable = 1;
                table.transform.GetChild(0).GetChild(0).localScale = new Vector3(1, 1, 0);
                table.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.8f, 0.8f, 0);
                table.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.8f, 0.8f, 0);
                table.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.8f, 0.8f, 0);

                table.transform.GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                table.transform.GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                table.transform.GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                table.transform.GetChild(0).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                break;
            case 1:
                UGC2.Instance.selectedTable = 2;
                table.transform.GetChild(0).GetChild(1).localScale = new Vector3(1, 1, 0);
                table.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.8f, 0.8f, 0);
                table.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.8f, 0.8f, 0);
                table.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.8f, 0.8f, 0);

                table.transform.GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                table.transform.GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                table.transform.GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                table.transform.GetChild(0).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                break;
            case 2:
                UGC2.Instance.selectedTable = 3;
                table.transform.GetChild(0).GetChild(2).localScale = new Vector3(1, 1, 0);
                table.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.8f, 0.8f, 0);
                table.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.8f, 0.8f, 0);
                table.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.8f, 0.8f, 0);

                table.transform.GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                table.transform.GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                table.transform.GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                table.transform.GetChild(0).GetChild(3).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                break;
            case 3:
                UGC2.Instance.selectedTable = 4;
                table.transform.GetChild(0).GetChild(3).localScale = new Vector3(1, 1, 0);
                table.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.8f, 0.8f, 0);
                table.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.8f, 0.8f, 0);
                table.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.8f, 0.8f, 0);

                table.transform.GetChild(0).GetChild(3).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                table.transform.GetChild(0).GetChild(1).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                table.transform.GetChild(0).GetChild(2).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                table.transform.GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                break;
        }
        // Profile carousel with twelve pages. Page n stores selectedProfile n+1 and puts
        // avatars[n] on both playerPic and playerPic2, so the avatars list needs at least n+1
        // sprites. The loaders later remove otherAvatars[selectedProfile-1] from the opponent
        // pool, so the player's avatar is not picked as an opponent.
        switch (profile.GetComponent<HorizontalScrollSnap>()._currentPage)
        {
            case 0:
                UGC2.Instance.selectedProfile = 1;
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(0.9f, 0.9f, 0);

                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                // Both player pictures change together. playerPic is also the source LevelUp
                // copies into the level popup.
                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[0];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[0];

                break;
            case 1:
                UGC2.Instance.selectedProfile = 2;
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(0.9f, 0.9f, 0);

                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[1];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[1];
                break;
            case 2:
                UGC2.Instance.selectedProfile = 3;
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(0.9f, 0.9f, 0);

                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[2];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[2];
                break;
            case 3:
                UGC2.Instance.selectedProfile = 4;
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(0.9f, 0.9f, 0);

                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[3];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[3];
                break;

            case 4:
                UGC2.Instance.selectedProfile = 5;
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(0.9f, 0.9f, 0);

                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[4];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[4];
                break;
            case 5:
                UGC2.Instance.selectedProfile = 6;
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(0.9f, 0.9f, 0);

                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[5];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[5];

                break;
            case 6:
                UGC2.Instance.selectedProfile = 7;
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(0.9f, 0.9f, 0);

                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[6];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[6];

                break;
            case 7:

                UGC2.Instance.selectedProfile = 8;
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(0.9f, 0.9f, 0);

                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[7];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[7];
                break;
            // Page 8 stores profile 9 and shows avatars[8]. A loader would then remove
            // otherAvatars[8] from its opponent pool.
            case 8:

                UGC2.Instance.selectedProfile = 9;
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(0.9f, 0.9f, 0);

                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[8];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[8];

                break;
            case 9:
                UGC2.Instance.selectedProfile = 10;
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(0.9f, 0.9f, 0);

                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[9];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[9];

                break;
            case 10:

                UGC2.Instance.selectedProfile = 11;
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(0.9f, 0.9f, 0);
                

                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[10];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[10];

                break;
            case 11:
                // The last page stores profile 12 and shows avatars[11]. The loaders then remove
                // otherAvatars[11], so that list must have at least 12 entries.
                UGC2.Instance.selectedProfile = 12;
                profile.transform.GetChild(0).GetChild(11).localScale = new Vector3(1, 1, 0);
                profile.transform.GetChild(0).GetChild(1).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(2).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(3).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(4).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(5).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(6).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(7).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(8).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(9).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.9f, 0.9f, 0);
                profile.transform.GetChild(0).GetChild(0).localScale = new Vector3(0.9f, 0.9f, 0);

                profile.transform.GetChild(0).GetChild(11).GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                profile.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(8).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                profile.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color32(150, 150, 150, 255);

                playerPic.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[11];
                playerPic2.transform.GetChild(0).GetComponent<Image>().sprite = UGC2.Instance.avatars[11];
                break;
        }
    }
    #endregion

    #region watch and earn
    /// <summary>
    /// Marks the video as a Watch and Earn view and shows it. The 50-coin payout arrives later in
    /// Update through UGC2.Instance.rewarded.
    /// </summary>
    public void WatchAndEarn()
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("Currency").SetEventAction("Watch and Earn"));
        UGC2.Instance.watchAndEarn = true;
        AMRSDK.showRewardedVideo();
        // Requests the next video right after showing, so readiness can return for the next view.
        // Until it does, Update keeps the button disabled.
        AMRSDK.loadRewardedVideo();
    }
    #endregion

    #region Level Up
    /// <summary>
    /// The reward grows with the level. At level 3 this adds 30 exp and 150 coins.
    /// </summary>
    public void LevelUp()
    {
        // Shows the overlay and the inner element. Both are hidden again by LevelClose.
        level.transform.GetChild(0).gameObject.SetActive(true);
        level.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
        // Both labels are computed from level before exp and coins change, so they show exactly
        // the amounts added below. level itself is not changed in this method.
        level.transform.GetChild(1).GetChild(5).GetComponent<Text>().text = "+" + (UGC2.Instance.level*10).ToString() + "exp";
        level.transform.GetChild(1).GetChild(6).GetChild(0).GetComponent<Text>().text = (UGC2.Instance.level * 50).ToString();
        // The popup shows the same avatar sprite currently on playerPic.
        level.transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Image>().sprite = playerPic.transform.GetChild(0).GetComponent<Image>().sprite;
        // iTween animates the panel from its current scale, 0.0001 after LevelClose, up to full
        // size over 0.5 seconds.
        iTween.ScaleTo(level.transform.GetChild(1).gameObject, new Vector3(1, 1, 1), 0.5f);
        UGC2.Instance.exp += UGC2.Instance.level * 10;
        UGC2.Instance.coin += UGC2.Instance.level * 50;
    }

    /// <summary>
    /// Plays the close animation and waits 0.3 seconds. It then shrinks the panel to 0.0001 scale
    /// and hides the overlay and inner element, so the next LevelUp can scale the panel up from
    /// near zero.
    /// </summary>
    IEnumerator LevelClose()
    {
        canvas.GetComponent<Animator>().Play("level close");
        yield return new WaitForSeconds(0.3f);
        level.transform.GetChild(1).localScale = new Vector3(0.0001f, 0.0001f, 1);
        level.transform.GetChild(0).gameObject.SetActive(false);
        level.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
    }

    #endregion

    #region Coins

    /// <summary>
    /// Opens the coin popup. It is closed by a touch on its overlay (child 0), which Update detects
    /// and answers with CoinClose.
    /// </summary>
    public void CoinGained()
    {
        coin.transform.GetChild(0).gameObject.SetActive(true);
        canvas.GetComponent<Animator>().Play("coin gained");
        coin.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
        coin.transform.GetChild(1).gameObject.SetActive(true);
        // Restores full scale because CoinClose leaves the panel at 0.0001.
        coin.transform.GetChild(1).localScale = new Vector3(1, 1, 1);
        coinGained = false;
    }

    /// <summary>
    /// Waits 0.3 seconds for the "coin close" animation before shrinking and hiding, so the
    /// animation plays out before the objects go away.
    /// </summary>
    IEnumerator CoinClose()
    {
        canvas.GetComponent<Animator>().Play("coin close");
        yield return new WaitForSeconds(0.3f);
        coin.transform.GetChild(1).localScale = new Vector3(0.0001f, 0.0001f, 1);
        coin.transform.GetChild(0).gameObject.SetActive(false);
        coin.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
    }


    #endregion

    #region Daily Reward
    /// <summary>
    /// Opens the daily reward popup. Claim and Update's double-reward branch both close it through
    /// DailyRewardClose.
    /// </summary>
    public void DailyReward()
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("GameStart").SetEventAction("Daily Reward Opened"));
        dailyReward.transform.GetChild(0).gameObject.SetActive(true);
        canvas.GetComponent<Animator>().Play("dailyreward");
        dailyReward.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
        dailyReward.transform.GetChild(1).gameObject.SetActive(true);
        dailyReward.transform.GetChild(1).localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Same close pattern as the other popups. The panel goes to 0.0001 scale and both the overlay
    /// and its inner element are hidden, ready for DailyReward to reopen them.
    /// </summary>
    IEnumerator DailyRewardClose()
    {
        canvas.GetComponent<Animator>().Play("dailyrewardclose");
        yield return new WaitForSeconds(0.3f);
        dailyReward.transform.GetChild(1).localScale = new Vector3(0.0001f, 0.0001f, 1);
        dailyReward.transform.GetChild(0).gameObject.SetActive(false);
        dailyReward.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
    }

    
    #endregion

    #region Fast Mode
    /// <summary>
    /// Flips the stored fast-mode flag and plays the matching toggle animation. LoadPref shows the
    /// flag again on the next menu visit.
    /// </summary>
    public void FastModeOnOff()
    {
        if (UGC2.Instance.fastMode)
        {
            fastAnim.Play("fastmode off");
            UGC2.Instance.fastMode = false;
        }
        else
        {
            fastAnim.Play("fastmode on");
            UGC2.Instance.fastMode = true;
        }
    }
    #endregion

    #region Rooms
    /// <summary>
    /// Rooms, HowToPlay, Settings and Profile only log an event and play a canvas Animator state.
    /// The panels they open are driven by that animation.
    /// </summary>
    public void Rooms()
    {
        GoogleAnalyticsV3.instance.LogEvent("GameStart", "Rooms Opened", string.Empty, 1);
        canvas.GetComponent<Animator>().Play("rooms");
    }
    #endregion

    #region How To Play
    public void HowToPlay()
    {
        GoogleAnalyticsV3.instance.LogEvent("GameStart", "HowToPlay Opened", string.Empty, 1);
        canvas.GetComponent<Animator>().Play("help_pop_up");
    }
    #endregion

    #region Settings
    public void Settings()
    {
        GoogleAnalyticsV3.instance.LogEvent("GameStart", "Settings Opened", string.Empty, 1);
        canvas.GetComponent<Animator>().Play("setting_pop_up");
    }
    #endregion

    #region Profile
    public void Profile()
    {
        GoogleAnalyticsV3.instance.LogEvent("GameStart", "Profile Opened", string.Empty, 1);
        canvas.GetComponent<Animator>().Play("profile");
    }
    #endregion

    #region OnOff Actions
    /// <summary>
    /// Flips the stored sound flag and its toggle animation. Unlike MusicOnOff, it changes no
    /// AudioSource here.
    /// </summary>
    public void SoundOnOff()
    {
        if (UGC2.Instance.isSound)
        {
            soundAnim.Play("sound off");
            UGC2.Instance.isSound = false;
        }
        else
        {
            soundAnim.Play("sound on");
            UGC2.Instance.isSound = true;
        }
    }

    /// <summary>
    /// Flips the music flag and also mutes or unmutes the music AudioSource at once, so the change
    /// is heard without reloading the scene.
    /// </summary>
    public void MusicOnOff()
    {
        if (UGC2.Instance.isMusic)
        {
            musicAnim.Play("Music Off");
            UGC2.Instance.isMusic = false;
            music.GetComponent<AudioSource>().mute = true;
        }
        else
        {
            musicAnim.Play("Music On");
            UGC2.Instance.isMusic = true;
            music.GetComponent<AudioSource>().mute = false;
        }
    }

    /// <summary>
    /// Only changes whether Claim and the double-reward path schedule a new reminder. Reminders
    /// already scheduled are not cancelled here.
    /// </summary>
    public void NotifOnOff()
    {
        if (UGC2.Instance.isNotif)
        {
            notifAnim.Play("notif off");
            UGC2.Instance.isNotif = false;
        }
        else
        {
            notifAnim.Play("notif on");
            UGC2.Instance.isNotif = true;
        }

    }
    #endregion

    #region LoadPref
    /// <summary>
    /// Called from Awake after the animators are fetched. It only reads the four flags and shows
    /// them, and music also gets its mute state applied.
    /// </summary>
    public void LoadPref()
    {
        if (UGC2.Instance.isMusic)
        {
            musicAnim.Play("Music On");
            music.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            musicAnim.Play("Music Off");
            music.GetComponent<AudioSource>().mute = true;
        }
        if (UGC2.Instance.isSound)
        {
            soundAnim.Play("sound on");
        }
        else
        {
            soundAnim.Play("sound off");
        }
        if (UGC2.Instance.isNotif)
        {
            notifAnim.Play("notif on");
        }
        else
        {
            notifAnim.Play("notif off");
        }
        if (UGC2.Instance.fastMode)
        {
            fastAnim.Play("fastmode on");
        }
        else
        {
            fastAnim.Play("fastmode off");
        }
    }
    #endregion

    #region Button Loads
    /// <summary>
    /// Records Play Now as the pending launch and clears the room flags. While a saved game exists,
    /// it opens continuePop2 instead, and NewGame later uses this flag.
    /// </summary>
    public void PlayNow()
    {
        playNowClicked = true;
        greenRoomClicked = false;
        blueRoomClicked = false;
        turquoiseRoomClicked = false;
        redRoomClicked = false;
        if(UGC2.Instance.canContinue)
        {
            continuePop2.GetComponent<Animator>().Play("continue_open");
        }
        else
            Load_Scene();
    }

    /// <summary>
    /// Records the Green room as the pending launch. Without a saved game it goes straight to
    /// GreenRoom, and the button is only interactable at 500 coins or more.
    /// </summary>
    public void Green()
    {
        playNowClicked = false;
        greenRoomClicked = true;
        blueRoomClicked = false;
        turquoiseRoomClicked = false;
        redRoomClicked = false;
        if(UGC2.Instance.canContinue)
        {
            continuePop2.GetComponent<Animator>().Play("continue_open");
        }
        else
        {
            GreenRoom();
        }
    }

    /// <summary>
    /// Records the Red room, which needs 1000 coins by Update's locks, and launches it directly
    /// when there is no saved game.
    /// </summary>
    public void Red()
    {
        playNowClicked = false;
        greenRoomClicked = false;
        blueRoomClicked = false;
        turquoiseRoomClicked = false;
        redRoomClicked = true;
        if(UGC2.Instance.canContinue)
        {
            continuePop2.GetComponent<Animator>().Play("continue_open");
        }
        else
        {
            RedRoom();
        }
    }

    /// <summary>
    /// Records the Turquoise room, the 5000-coin room, and launches it directly when there is no
    /// saved game.
    /// </summary>
    public void Turquoise()
    {
        playNowClicked = false;
        greenRoomClicked = false;
        blueRoomClicked = false;
        turquoiseRoomClicked = true;
        redRoomClicked = false;
        if(UGC2.Instance.canContinue)
        {
            continuePop2.GetComponent<Animator>().Play("continue_open");
        }
        else
        {
            TurquoiseRoom();
        }
    }

    /// <summary>
    /// Records the Blue room, the 2500-coin room, and launches it directly when there is no saved
    /// game.
    /// </summary>
    public void Blue()
    {
        playNowClicked = false;
        greenRoomClicked = false;
        blueRoomClicked = true;
        turquoiseRoomClicked = false;
        redRoomClicked = false;
        if(UGC2.Instance.canContinue)
        {
            continuePop2.GetComponent<Animator>().Play("continue_open");
        }
        else
        {
            BlueRoom();
        }
    }
    #endregion

    #region Load Scene Begin Game
    /// <summary>
    /// Play Now launch. It is the only loader that checks the balance itself: below 100 coins it
    /// plays the warning animation and loads nothing.
    /// </summary>
    public void Load_Scene()
    {
        if (UGC2.Instance.coin < 100)
        {
            canvas.GetComponent<Animator>().Play("coin warning");
        }
        else
        {
            UGC2.Instance.currentTable = "Play Now";
            acilisKorumasi.transform.gameObject.SetActive(true);
            GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("GameStart").SetEventAction("Play Now"));
            // The entry bet is recorded for the next scene and taken from the coin count before
            // the scene loads.
            UGC2.Instance.bet = 100;
            UGC2.Instance.coin -= 100;
            // The opponent pool is a fresh copy of otherAvatars, so removing entries here leaves
            // the shared list intact.
            List<Sprite> opponentPool = new List<Sprite>();

            for (int i = 0; i < UGC2.Instance.otherAvatars.Count; i++)
            {
                opponentPool.Add(UGC2.Instance.otherAvatars[i]);
            }
            // Removes the player's own avatar by its 1-based profile number before drawing
            // opponents. Example: with 12 avatars and profile 3, index 2 is removed and 11 remain.
            // Random.Range with ints excludes its upper bound, so the draws pick from 11, then 10,
            // then 9 entries. The list needs at least 4 entries and at least selectedProfile of
            // them.
            opponentPool.RemoveAt((UGC2.Instance.selectedProfile) - 1);
            int index = UnityEngine.Random.Range(0, opponentPool.Count);
            UGC2.Instance.player_1 = opponentPool[index];
            // Each pick is removed before the next draw, so the three opponents are always
            // different. The last pick is not removed because no further draw follows.
            opponentPool.RemoveAt(index);
            index = UnityEngine.Random.Range(0, opponentPool.Count);
            UGC2.Instance.player_2 = opponentPool[index];
            opponentPool.RemoveAt(index);
            index = UnityEngine.Random.Range(0, opponentPool.Count);
            UGC2.Instance.player_4 = opponentPool[index];
            // Play Now uses the player's chosen table, whereas each room loader sets a fixed table
            // number.
            UGC2.Instance.currTable = UGC2.Instance.selectedTable;
            // "begin" must be a scene in the build settings for LoadScene to find it.
            SceneManager.LoadScene("begin");
        }
    }

    /// <summary>
    /// Charges 500 without checking the balance. The Green button is only interactable at 500 or
    /// more, and Continue refunds the saved bet before calling this.
    /// </summary>
    public void GreenRoom()
    {
        UGC2.Instance.currentTable = "Green Room";
        acilisKorumasi.transform.gameObject.SetActive(true);
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("GameStart").SetEventAction("GreenRoom"));
        UGC2.Instance.bet = 500;
        UGC2.Instance.coin -= 500;
        List<Sprite> opponentPool = new List<Sprite>();

        for(int i = 0; i < UGC2.Instance.otherAvatars.Count; i++)
        {
            opponentPool.Add(UGC2.Instance.otherAvatars[i]);
        }
        // Same opponent draw as Load_Scene: the player's own avatar is removed first, then three
        // distinct sprites are picked.
        opponentPool.RemoveAt((UGC2.Instance.selectedProfile ) - 1);
        int index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_1 = opponentPool[index];
        opponentPool.RemoveAt(index);
        index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_2 = opponentPool[index];
        opponentPool.RemoveAt(index);
        index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_4 = opponentPool[index];
        // The Green room always plays on table 1, whatever table the player selected.
        UGC2.Instance.currTable = 1;
        SceneManager.LoadScene("begin");
    }

    /// <summary>
    /// Red room launch. It charges 1000 without a balance check and always uses table 2.
    /// </summary>
    public void RedRoom()
    {
        UGC2.Instance.currentTable = "Red Room";
        acilisKorumasi.transform.gameObject.SetActive(true);
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("GameStart").SetEventAction("RedRoom"));
        UGC2.Instance.bet = 1000;
        UGC2.Instance.coin -= 1000;
        List<Sprite> opponentPool = new List<Sprite>();
        for (int i = 0; i < UGC2.Instance.otherAvatars.Count; i++)
        {
            opponentPool.Add(UGC2.Instance.otherAvatars[i]);
        }
        opponentPool.RemoveAt((UGC2.Instance.selectedProfile) - 1);
        int index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_1 = opponentPool[index];
        opponentPool.RemoveAt(index);
        index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_2 = opponentPool[index];
        opponentPool.RemoveAt(index);
        index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_4 = opponentPool[index];
        UGC2.Instance.currTable = 2;
        SceneManager.LoadScene("begin");
    }

    /// <summary>
    /// Blue room launch. It charges 2500 without a balance check and always uses table 3.
    /// </summary>
    public void BlueRoom()
    {
        UGC2.Instance.currentTable = "Blue Room";
        acilisKorumasi.transform.gameObject.SetActive(true);
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("GameStart").SetEventAction("BlueRoom"));
        UGC2.Instance.bet = 2500;
        UGC2.Instance.coin -= 2500;
        List<Sprite> opponentPool = new List<Sprite>();

        for (int i = 0; i < UGC2.Instance.otherAvatars.Count; i++)
        {
            opponentPool.Add(UGC2.Instance.otherAvatars[i]);
        }
        opponentPool.RemoveAt((UGC2.Instance.selectedProfile) - 1);
        int index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_1 = opponentPool[index];
        opponentPool.RemoveAt(index);
        index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_2 = opponentPool[index];
        opponentPool.RemoveAt(index);
        index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_4 = opponentPool[index];
        UGC2.Instance.currTable = 3;
        SceneManager.LoadScene("begin");
    }

    /// <summary>
    /// Turquoise room launch. It charges 5000 without a balance check and always uses table 4.
    /// </summary>
    public void TurquoiseRoom()
    {
        UGC2.Instance.currentTable = "Turquoise Room";
        acilisKorumasi.transform.gameObject.SetActive(true);
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("GameStart").SetEventAction("TurquoiseRoom"));
        UGC2.Instance.bet = 5000;
        UGC2.Instance.coin -= 5000;
        List<Sprite> opponentPool = new List<Sprite>();
        for (int i = 0; i < UGC2.Instance.otherAvatars.Count; i++)
        {
            opponentPool.Add(UGC2.Instance.otherAvatars[i]);
        }
        opponentPool.RemoveAt((UGC2.Instance.selectedProfile) - 1);
        int index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_1 = opponentPool[index];
        opponentPool.RemoveAt(index);
        index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_2 = opponentPool[index];
        opponentPool.RemoveAt(index);
        index = UnityEngine.Random.Range(0, opponentPool.Count);
        UGC2.Instance.player_4 = opponentPool[index];
        UGC2.Instance.currTable = 4;
        SceneManager.LoadScene("begin");
    }
    #endregion

    #region Admob
    private void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    }
    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
    }
    #endregion
}
