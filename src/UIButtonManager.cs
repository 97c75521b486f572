/*
 * Turns on-screen button events and arrow keys into dispatched messages and manager calls, and
 * logs Firebase Analytics events for many of them. Left and right presses are stored in flagLeft
 * and flagRight even while the game is paused. Pause presses and the game-pause message re-send
 * those stored states so listeners match what the player is holding. Most presses are dropped
 * while paused, but releases of held buttons still go through. canPressHomeSceneButtons latches
 * closed on the first tap to play and opens again only when a HOME scene load message arrives. The
 * flags are cleared when a scene unload message arrives.
 */
using UnityEngine;
using com.ootii.Messages;
using Firebase.Analytics;

public class UIButtonManager : MonoBehaviour {
    [SerializeField] TapToPlay tapToPlay;
    [SerializeField] GameObject btnShop;
    public GameObject buttonSkill;
    /// <summary>
    /// The last left and right states the player set; they are kept while paused so they can be
    /// replayed later.
    /// </summary>
    bool flagLeft;
    bool flagRight;
    /// <summary>
    /// Gates tap to play, sound, music and exit, so a second tap cannot fire after the first is
    /// accepted.
    /// </summary>
    bool canPressHomeSceneButtons = true;

    private void Awake()
    {
        MessageDispatcher.AddListener(EventID.SceneManager.OnUnLoadScene.ToString(), OnUnloadScene, true);
        MessageDispatcher.AddListener(EventID.SceneManager.OnLoadScene.ToString(), OnLoadScene, true);
        MessageDispatcher.AddListener(EventID.GameManager.OnPauseGame.ToString(), OnPausegame, true);
    }

    public void TapToPlay()
    {
        // A tap counts only while the prompt is visible and the latch is open, so the flash and
        // the analytics event fire once per return to home.
        if(!tapToPlay.gameObject.activeInHierarchy || !canPressHomeSceneButtons)
        {
            return;
        }

        canPressHomeSceneButtons = false;
        tapToPlay.PlayFlashEffect();

        FirebaseAnalytics.LogEvent(FirebaseEvenID.tap_to_play.ToString());
    }

    public void PressButtonBackFromSelectLevel()
    {
        // The unload is sent before the load, so the held flags are cleared and then, with HOME as
        // the data, the home-button latch reopens.
        MessageDispatcher.SendMessage(EventID.SceneManager.OnUnLoadScene.ToString());
        MessageDispatcher.SendMessage(this, EventID.SceneManager.OnLoadScene.ToString(), SceneIndex.HOME, 0);
    }

    public void PressButtonOpenShop()
    {
        FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_shop.ToString());
        GameManager.Instance.OpenShop();
    }

    public void PressButtonCloseShop()
    {
        FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_back_from_shop.ToString());
        GameManager.Instance.CloseShop();
    }

    void OnLoadScene(IMessage msg)
    {
        // msg.Data must hold a SceneIndex; a load of any other scene leaves the latch as it is.
        SceneIndex sceneIndex = (SceneIndex)msg.Data;
        if(sceneIndex == SceneIndex.HOME)
        {
            this.canPressHomeSceneButtons = true;
        }
    }

    // WHEN SCENE UNLOADED ================================
    void OnUnloadScene(IMessage msg)
    {
        flagLeft = false;
        flagRight = false;
    }

    //========================================== PAUSE / RESUME GAME =======================================================
    public void PressButtonPause (bool isPressed)
    {
        // A pause press while already paused is ignored, but a false call always gets through.
        if (GameManager.Instance.IsPaused && isPressed)
        {
            return;
        }

        // The current left and right states go out before the pause state, so listeners see what
        // is really held; for example, holding right through this call sends true for right.
        MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonLeft.ToString(), flagLeft, 0);
        MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonRight.ToString(), flagRight, 0);
        MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonPause.ToString(), isPressed, 0);

        // The click plays only on the false call, not on the pause press.
        if (!isPressed)
        {
            SoundManager.Instance.PlaySound(SoundManager.Instance.click_button);
        }
    }

    void OnPausegame(IMessage msg)
    {
        // Replays the stored left and right states each time the game-pause message arrives.
        MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonLeft.ToString(), flagLeft, 0);
        MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonRight.ToString(), flagRight, 0);
    }

    // LEFT BUTTON =========================================
    public void PressButtonLeft(bool isPressed)
    {
        // The flag is stored before the pause check, so a press or release made while paused is
        // not lost and can be replayed by the pause handlers.
        flagLeft = isPressed;

        if (GameManager.Instance.IsPaused)
        {
            return;
        }

        MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonLeft.ToString(), isPressed, 0);
    }

    // RIGHT BUTTON =====================================
    public void PressButtonRight(bool isPressed)
    {
        flagRight = isPressed;

        if (GameManager.Instance.IsPaused)
        {
            return;
        }

        MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonRight.ToString(), isPressed, 0);
    }

    // UP BUTTON =====================================
    public void PressButtonUp(bool isPressed)
    {
        // Presses are blocked while paused, but a release still reaches listeners, so Up is not
        // left held.
        if (GameManager.Instance.IsPaused && isPressed)
        {
            return;
        }

        MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonUp.ToString(), isPressed, 0);
    }

    // DOWN BUTTON =======================================
    public void PressButtonDown(bool isPressed)
    {
        if (GameManager.Instance.IsPaused && isPressed)
        {
            return;
        }

        MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonDown.ToString(), isPressed, 0);
    }

    // SKILL BUTTON =====================================
    public void PressButtonSkill()
    {
        // Skill and attack are single events with no release, so while paused they are dropped
        // entirely.
        if (GameManager.Instance.IsPaused)
        {
            return;
        }

        MessageDispatcher.SendMessage(EventID.UIButtonManager.OnClickButtonSkill.ToString());
    }

    // JUMP BUTTON =====================================
    public void PressButtonJump(bool isPressed)
    {
        if (GameManager.Instance.IsPaused && isPressed)
        {
            return;
        }

        MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonJump.ToString(), isPressed, 0);
    }

    // ATTACK BUTTON =====================================
    public void PressedButtonAttack()
    {
        if (GameManager.Instance.IsPaused)
        {
            return;
        }

        // Attack is sent straight to the player as an attack-state message with true.
        MessageDispatcher.SendMessage(this, EventID.Player.OnSetPlayerAttackState.ToString(), true, 0);
    }

    // BUTTON-MAP ======================================
    [EnumAction(typeof(SceneIndex))]
    public void PressedButtonMap(int sceneIndex)
    {
        // The int from the button event is forwarded unchanged as the OnStartLevel data.
        MessageDispatcher.SendMessage(this, EventID.GameManager.OnStartLevel.ToString(), sceneIndex, 0);
    }

    // BUTTON-HOME FROM PAUSE ==========================
    public void PressedButtonHomeFromPause()
    {
        // The order is the same as the back button: unload first, then load HOME.
        MessageDispatcher.SendMessage(EventID.SceneManager.OnUnLoadScene.ToString());
        MessageDispatcher.SendMessage(this, EventID.SceneManager.OnLoadScene.ToString(), SceneIndex.HOME, 0);

        SoundManager.Instance.PlaySound(SoundManager.Instance.click_button);

        FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_home_from_pause.ToString());
    }

    // BUTTON-HOME FROM GAMEOVER =========================
    public void PressedButtonHomeFromGameOver()
    {
        MessageDispatcher.SendMessage(EventID.SceneManager.OnUnLoadScene.ToString());
        MessageDispatcher.SendMessage(this, EventID.SceneManager.OnLoadScene.ToString(), SceneIndex.HOME, 0);

        SoundManager.Instance.PlaySound(SoundManager.Instance.click_button);

        FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_home_from_gameover.ToString());
    }

    // BUTTON REPLAY =====================================
    public void PressedButtonReplay()
    {
        // Replay only sends the message; the receiver handles the restart.
        MessageDispatcher.SendMessage(EventID.GameManager.OnReplayGame.ToString());
        SoundManager.Instance.PlaySound(SoundManager.Instance.click_button);
        FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_gameover_replay.ToString());
    }


    //============= WATCH REWARDED VIDEO ======================
    [EnumAction(typeof(RewardedVideoType))]
    public void WatchRewardedVideo(int rewardedType)
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.click_button);
        // The int is cast back to RewardedVideoType with no range check.
        ShopManager.Instance.ShowRewardedVideoAds((RewardedVideoType)rewardedType);
    }

    //=============== PRESS SOUND BUTTON ====================
    public void PressButtonSound()
    {
        // Sound, music and exit follow the same latch as tap to play, so they stop responding
        // after the tap and until HOME loads again.
        if(!canPressHomeSceneButtons)
        {
            return;
        }

        SoundManager.Instance.PressButtonSound();
    }

    //================ PRESS MUSIC BUTTON ====================
    public void PressButtonMusic()
    {
        if (!canPressHomeSceneButtons)
        {
            return;
        }

        MusicManager.Instance.PressButtonMusic();
    }

    //============== PRESS EXIT BUTTON =======================
    public void PressedButtonExit()
    {
        if (!canPressHomeSceneButtons)
        {
            return;
        }

        // Opening the dialog switches back-key handling to ExitDialog; PressedButtonExitNo sets it
        // back to Home.
        GameManager.Instance.GetUIManager.ActiveExitGameDialog(true);

        SoundManager.Instance.PlaySound(SoundManager.Instance.click_button);

        GameManager.Instance.SetBackKeyState = BackKeyState.ExitDialog;
    }

    //============== PRESS EXIT YES BUTTON  =============================
    public void PressedButtonExitYes()
    {
        Application.Quit();
        SoundManager.Instance.PlaySound(SoundManager.Instance.click_button);
        FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_exit_yes.ToString());
    }

    //============== PRESS EXIT NO BUTTON  ===============================
    public void PressedButtonExitNo()
    {
        GameManager.Instance.GetUIManager.ActiveExitGameDialog(false);
        SoundManager.Instance.PlaySound(SoundManager.Instance.click_button);
        FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_exit_no.ToString());

        GameManager.Instance.SetBackKeyState = BackKeyState.Home;
    }

    //============== PRESS RATE BUTTON CLOSE =================================
    public void PressButtonCloseRate()
    {
        GameManager.Instance.GetUIManager.ActiveRateDialog(false);
        // Closing the rate dialog fades out to the scene the game manager stored in
        // nextMapSceneRateDialog.
        GameManager.Instance.FadeOutMapScene(true, GameManager.Instance.nextMapSceneRateDialog);

        SoundManager.Instance.PlaySound(SoundManager.Instance.click_button);
        FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_close_rate.ToString());
    }

    //======================== PRESS RATE BUTTON =============================
    public void PressButtonRate()
    {
        // Opens the store page and saves a rate_time value in PlayerPrefs.
        Application.OpenURL("market://details?id=com.example.game");

        //============ UPDATE RATE TIME ===============================
        PlayerPrefs.SetInt("rate_time", 10);

        FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_rate.ToString());
    }

    public void ActiveButtonShop (bool isActived)
    {
        // The shop button's visibility is set only by callers of this method.
        btnShop.SetActive(isActived);
    }

    /// <summary>
    /// Arrow keys drive the same methods as on-screen buttons: key down sends true and key up sends
    /// false. Each key is checked on its own, and all down checks run before the up checks. There
    /// is no key binding for jump, skill or attack.
    /// </summary>
    void Update ()
    {
        //======= RIGHT ARROR ============
        if(Input.GetKeyDown(KeyCode.RightArrow))
        {
            PressButtonRight(true);
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            PressButtonLeft(true);
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            PressButtonDown(true);
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            PressButtonUp(true);
        }

        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            PressButtonRight(false);
        }

        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            PressButtonLeft(false);
        }

        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            PressButtonDown(false);
        }

        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            PressButtonUp(false);
        }
    }
}
