/*
 * Drives the in-game HUD from dispatched messages: health bar fills, and score, timer, mana and
 * stage texts. It also opens and closes the pause, shop, continue, game-over, exit and rate
 * panels, and sets the game manager's back-key state to match. Depending on a remote flag, the
 * continue panel either counts down 3 to 0 in real time and then ends the game, or offers a No
 * Thanks button. The jump tutorial appears 5 seconds after it is requested, at most until a
 * PlayerPrefs flag records that it was shown. A scene unload hides the tutorial and cancels any
 * pending wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;

public class UIManager : MonoBehaviour {
    /// <summary>
    /// The values are also indexes into gameUIText, so the array must be ordered Score 0, Timer 1,
    /// Mana 2, Stage 3.
    /// </summary>
    public enum GameUITextType
    {
        Score, Timer, Mana, Stage
    }

    [SerializeField] Image playerHealthBar;
    [SerializeField] Image bossHealthBar;
    [SerializeField] Text[] gameUIText;
    [SerializeField] Image fadeImage;
    [SerializeField] Image transparentBG;
    [SerializeField] GameObject shopUI;
    [SerializeField] GameObject pauseUI;
    [SerializeField] GameObject continueLevelUI;
    [SerializeField] GameObject gameoverUI;
    [SerializeField] GameObject moreGameUI;
    [SerializeField] GameObject exitDialog;
    [SerializeField] GameObject rateDialog;
    [SerializeField] Text gameoverText;
    [SerializeField] Text continueLevelTitle;
    [SerializeField] Text continueLevelText;

    [SerializeField] Button btnReplayGameOver;
    [SerializeField] Button btnNoThanksContinue;
    [SerializeField] Button btnRestorePurchases;

    /// <summary>
    /// The background colour captured at start; the pause and shop panels put it back each time
    /// they open or close.
    /// </summary>
    Color transparentColor;

    public const string CONTINUE_TITLE = "WATCH A VIDEO TO CONTINUE?";
    public const string RECOVER_HEALTH_TITLE = "WATCH A VIDEO TO RECOVER HEALTH?";

    public Image FadeImage
    {
        get
        {
            return fadeImage;
        }
    }

    //============== SHOW JUMP TUTORIAL ======================
    [SerializeField] Animator jumpTutorialAnimator;
    const string ALREADY_SHOW_TUT = "show_jump_tut";
    /// <summary>
    /// Kept so CheckToHideJumpTutorial can stop a wait that has not finished.
    /// </summary>
    IEnumerator waitForShowJumpTutorial;

    //========================================================
    IEnumerator countDownContinueLevelTime;

    // Use this for initialization
    void Awake ()
    {
        // Captured before any panel changes the colour, so it keeps the inspector value.
        transparentColor = transparentBG.color;
        MessageDispatcher.AddListener(EventID.UIManager.OnPlayerHpChanged.ToString(), OnPlayerHpChanged, true);
        MessageDispatcher.AddListener(EventID.UIManager.OnBossHpChanged.ToString(), OnBossHpChanged, true);
        MessageDispatcher.AddListener(EventID.UIManager.OnGameUITextChanged.ToString(), OnGameUITextChanged, true);
        MessageDispatcher.AddListener(EventID.UIButtonManager.OnPressButtonPause.ToString(), OnPressButtonPause, true);
        MessageDispatcher.AddListener(EventID.SceneManager.OnUnLoadScene.ToString(), OnUnLoadScene, true);
    }

    void OnUnLoadScene (IMessage msg)
    {
        CheckToHideJumpTutorial();
    }

    void OnPlayerHpChanged (IMessage msg)
    {
        // msg.Data must be a boxed float; Image.fillAmount clamps the value to 0 to 1.
        playerHealthBar.fillAmount = (float)msg.Data;
    }

    void OnBossHpChanged (IMessage msg)
    {
        bossHealthBar.fillAmount = (float)msg.Data;
    }

    void OnGameUITextChanged (IMessage msg)
    {
        // The text type travels in msg.Recipient and the value in msg.Data; for example, Score
        // with 120 shows SCORE-120, Mana with 5 shows -5, and Stage shows the value as is.
        GameUITextType type = (GameUITextType)msg.Recipient;
        string s = msg.Data.ToString();

        if (type.Equals(GameUITextType.Score))
        {
            s = "SCORE-" + s;
        }
        else if (type.Equals(GameUITextType.Timer))
        {
            s = "TIMER-" + s;
        }
        else if (type.Equals(GameUITextType.Mana))
        {
            s = "-" + s;
        }

        gameUIText[(int)type].text = s;
    }

    public void ChangeTimerColor (Color color)
    {
        gameUIText[(int)GameUITextType.Timer].color = color;
    }

    void OnPressButtonPause (IMessage msg)
    {
        // true opens the pause panel, background and cross-promotion panel; false closes all
        // three.
        if ((bool)msg.Data)
        {
            pauseUI.SetActive(true);
            SetTransparentBGActive(true, transparentColor);

            CrossPromotionManager.Instance.ShowMoreGame();
            moreGameUI.SetActive(true);
        }
        else
        {
            pauseUI.SetActive(false);
            SetTransparentBGActive(false, transparentColor);
            moreGameUI.SetActive(false);
        }
    }

    public void ShowContinueLevelUI(bool isRecoverHealth)
    {
        // Countdown mode only when the remote value is the string 1 and this is the continue
        // offer; health recovery always gets the No Thanks button.
        if(FirebaseManager.Instance.ExitVideoAdsByTime == "1" && !isRecoverHealth)
        {
            btnNoThanksContinue.gameObject.SetActive(false);
            continueLevelText.gameObject.SetActive(true);

            countDownContinueLevelTime = CountDownContinueLevelTime();
            StartCoroutine(countDownContinueLevelTime);

            // The back key does nothing during the countdown, so the only way out is the timer or
            // the video.
            GameManager.Instance.SetBackKeyState = BackKeyState.None;
        }
        else
        {
            btnNoThanksContinue.gameObject.SetActive(true);
            continueLevelText.gameObject.SetActive(false);
            GameManager.Instance.SetBackKeyState = BackKeyState.ContinueLevel;
        }

        // The title text is read later by HideConTinueLevelUIWhenClickNoThanks to tell which offer
        // was on screen.
        continueLevelTitle.text = isRecoverHealth ? RECOVER_HEALTH_TITLE : CONTINUE_TITLE;

        // Only alpha changes, to 0.9; the fade image's RGB stays as it was.
        fadeImage.color = new Color(fadeImage.color.r, fadeImage.color.g, fadeImage.color.b, 0.9f);
        fadeImage.gameObject.SetActive(true);
        continueLevelUI.gameObject.SetActive(true);
    }

    public void HideContinueLevelUI()
    {
        fadeImage.gameObject.SetActive(false);
        continueLevelUI.gameObject.SetActive(false);
        GameManager.Instance.SetBackKeyState = BackKeyState.GameScene;
    }

    public void HideConTinueLevelUIWhenClickNoThanks()
    {
        HideContinueLevelUI();

        // Matching the continue title ends the game through FadeOutWhenGameOver; otherwise the
        // player resumes with the time scale set back to 1.
        if (continueLevelTitle.text == CONTINUE_TITLE)
        {
            GameManager.Instance.FadeOutWhenGameOver();
        }
        else
        {
            GameManager.Instance.SetBackKeyState = BackKeyState.GameScene;
            Time.timeScale = 1;
        }
    }

    public void ShowGameOverUI()
    {
        // set active true
        gameoverUI.SetActive(true);

        CrossPromotionManager.Instance.ShowMoreGame();
        moreGameUI.SetActive(true);
    }

    public void HideGameOverUI()
    {
        gameoverUI.SetActive(false);
        moreGameUI.SetActive(false);
    }

    void SetTransparentBGActive(bool isActived, Color color)
    {
        transparentBG.color = color;
        transparentBG.gameObject.SetActive(isActived);
    }

    public Color GetTransparentBGColor()
    {
        return transparentBG.color;
    }

    public void ActiveExitGameDialog (bool isActived)
    {
        exitDialog.SetActive(isActived);
    }

    public void ActiveRateDialog (bool isActived)
    {
        rateDialog.SetActive(isActived);

        if(isActived)
        {
            GameManager.Instance.SetBackKeyState = BackKeyState.None;
        }
    }

    public void ShowShopUI()
    {
        Debug.Log("shop ui: " + (Application.platform == RuntimePlatform.IPhonePlayer));
        // Restore purchases is shown only when running on iPhone.
        btnRestorePurchases.gameObject.SetActive(Application.platform == RuntimePlatform.IPhonePlayer);

        // Prices come from the Firebase manager each time the shop opens.
        ShopManager.Instance.SetRemoveAdsPrice(FirebaseManager.Instance.RemoveAdsPrice);
        ShopManager.Instance.SetInfinitiveEnergyPrice(FirebaseManager.Instance.InfinitiveEnergyPrice);

        SetTransparentBGActive(true, transparentColor);
        shopUI.SetActive(true);

        GameManager.Instance.SetBackKeyState = BackKeyState.Shop;
    }

    public void HideShopUI()
    {
        SetTransparentBGActive(false, transparentColor);
        shopUI.SetActive(false);
        GameManager.Instance.SetBackKeyState = BackKeyState.GameScene;
    }

    public void CheckToShowJumpTutorial()
    {
        // Once the flag is saved, later calls do nothing.
        if (PlayerPrefs.GetInt(ALREADY_SHOW_TUT, 0) == 1)
        {
            return;
        }

        waitForShowJumpTutorial = WaitForShowJumpTutorial();
        StartCoroutine(waitForShowJumpTutorial);
    }

    public void CheckToHideJumpTutorial()
    {
        // Hidden first, so a tutorial already on screen goes away on unload.
        if(jumpTutorialAnimator.gameObject.activeSelf)
        {
            jumpTutorialAnimator.gameObject.SetActive(false);
        }

        // Stop ShowTutorialCountdown
        if (PlayerPrefs.GetInt(ALREADY_SHOW_TUT, 0) == 1)
        {
            return;
        }

        if (waitForShowJumpTutorial != null)
        {
            StopCoroutine(waitForShowJumpTutorial);
        }
    }

    IEnumerator WaitForShowJumpTutorial()
    {
        // WaitForSeconds uses scaled time, so this wait stalls while Time.timeScale is 0. The flag
        // is saved only after showing, so a cancelled wait lets the tutorial appear on a later
        // request.
        yield return new WaitForSeconds(5);
        ShowJumpTutorial();
        PlayerPrefs.SetInt(ALREADY_SHOW_TUT, 1);
    }

    void ShowJumpTutorial()
    {
        jumpTutorialAnimator.gameObject.SetActive(true);

        // The sign of the player's x scale picks the clip; for example, a scale of -1 plays
        // move_to_right.
        if (GameManager.Instance.player.transform.localScale.x < 0)
        {
            jumpTutorialAnimator.Play("move_to_right", 0, 0f);
        }
        else
        {
            jumpTutorialAnimator.Play("move_to_left", 0, 0f);
        }
    }

    public void StopCoroutineCountDownContinueLevelTime()
    {
        // Nothing to stop if the countdown was never started.
        if(countDownContinueLevelTime == null)
        {
            return;
        }

        StopCoroutine(countDownContinueLevelTime);
    }

    /// <summary>
    /// Uses real-time waits, so it runs even at time scale 0. Each of 3, 2, 1 and 0 shows for 1
    /// second, then after about 4 seconds the panel hides and the game-over fade starts.
    /// </summary>
    IEnumerator CountDownContinueLevelTime ()
    {
        continueLevelText.text = "3";
        yield return new WaitForSecondsRealtime(1);

        continueLevelText.text = "2";
        yield return new WaitForSecondsRealtime(1);

        continueLevelText.text = "1";
        yield return new WaitForSecondsRealtime(1);

        continueLevelText.text = "0";
        yield return new WaitForSecondsRealtime(1);

        HideContinueLevelUI();
        GameManager.Instance.FadeOutWhenGameOver();
    }

    public bool IsContinueLevelUIActived()
    {
        // Reports the panel's hierarchy state, so it is false if a parent is inactive.
        return continueLevelUI.activeInHierarchy;
    }
}
