/*
 * Runs a level's session state: score, the countdown timer and mana, pushing each change to the UI
 * as zero-padded text through MessageDispatcher messages. Awake stores the instance and registers
 * handlers for pause, start-level, replay and continue messages. Starting or replaying asks the
 * scene side by message to unload and load a scene; OnLoadMapScene then sets the camera, player
 * and timer from the Map and fades in, starting the countdown when the fade ends. Leaving goes
 * through FadeOutMapScene, and OnUnloadMapScene resets time scale, tweens, coroutines and flags.
 * backKeyState, set at each screen change, decides what Escape does.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;
using ValneRix.Tools;
using System.Collections;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Kept within 0..999999 by IncreaseScore, so it always fits the six digits UpdateUIScore
    /// shows.
    /// </summary>
    private int score = 0;
    /// <summary>
    /// Seconds left in the level, set from the Map in OnLoadMapScene and counted down by both
    /// countdown coroutines.
    /// </summary>
    private int timer = 0;
    /// <summary>
    /// Kept within 0..99 by both mana methods, matching the two digits UpdateUIMana shows.
    /// </summary>
    private int mana = 0;

    [SerializeField]
    private Image imgMana;
    [SerializeField]
    private Sprite sprMana;
    [SerializeField]
    private Sprite sprManaFake;

    public Player player;

    public Player playerFake;

    public Player playerNotFake;

    [SerializeField]
    private FollowingCamera followingCamera;

    [SerializeField]
    private Camera homeSceneCamera;

	[SerializeField]
	private UIManager uiManager;

	[SerializeField]
	private UIButtonManager uiButtonManager;

    [SerializeField]
    private SceneManager sceneManager;

	public ItemManager itemManager;

	[SerializeField]
	private GameObject playerButtonsUI;

    [SerializeField]
    private BossDieEffect bossDieEffect;

    private bool isPaused;

    private bool isFreeze;

    private bool isGameOver;

    public LayerMask layerMaskCheck;

    /// <summary>
    /// Held so ShowBossDieEffect can stop this particular countdown while other coroutines keep
    /// running.
    /// </summary>
    private IEnumerator countDownTimerCoroutine;

    private IEnumerator countDownScoreCoroutine;

    /// <summary>
    /// Records the scene passed to CheckToShowRateDialog when it opens the rate dialog.
    /// </summary>
    public SceneIndex nextMapSceneRateDialog;

    private IEnumerator freezeCoroutine;

    /// <summary>
    /// Read by Update and OnApplicationPause to choose what Escape or an app pause does; starts at
    /// Home.
    /// </summary>
    private BackKeyState backKeyState = BackKeyState.Home;

    private GameManager() { }
    public int Mana
    {
        get { return mana; }
    }

    public UIManager GetUIManager
    {
        get { return uiManager; }
    }

    public UIButtonManager GetUIButtonManager
    {
        get { return uiButtonManager; }
    }

    public SceneManager GetSceneManager
    {
        get { return sceneManager; }
    }

    public bool IsPaused
    {
        get { return isPaused; }
    }

    public bool IsFreeze
    {
        get { return isFreeze; }
    }

    public BackKeyState SetBackKeyState
    {
        get { return backKeyState; }
        set { backKeyState = value; }
    }

    private static GameManager _instance;

    /// <summary>
    /// Stores this object for the static Instance, so the last GameManager to wake is the one
    /// returned, then subscribes to the messages it handles.
    /// </summary>
    void Awake()
    {
        Application.targetFrameRate = 300;

        _instance = this;

        MessageDispatcher.AddListener(EventID.UIButtonManager.OnPressButtonPause.ToString(), OnPressButtonPause, true);

        MessageDispatcher.AddListener(EventID.GameManager.OnStartLevel.ToString(), OnStartLevel, true);
        MessageDispatcher.AddListener(EventID.GameManager.OnReplayGame.ToString(), OnReplayGame, true);
        MessageDispatcher.AddListener(EventID.GameManager.OnContinueLevel.ToString(), ContinueLevel, true);
    }

    public void IncreaseScore(int addScore)
    {
        score += addScore;
        // Example: a score of 999900 plus 160 gives 1000060, which clamps to 999999.
        score = Mathf.Clamp(score, 0, 999999);
        UpdateUIScore();
    }

    private void StartCountDownTimer()
    {
        countDownTimerCoroutine = CountDownTimerCoroutine();
        StartCoroutine(countDownTimerCoroutine);
    }

    public void DecreaseMana(int manaPoint)
    {
        // With unlimited energy, mana is left unchanged and the UI is not refreshed.
        if (ShopManager.Instance.UnlimitedEnergy)
        {
            return;
        }
        mana -= manaPoint;
        // Example: mana 5 minus 8 gives -3, which clamps to 0.
        mana = Mathf.Clamp(mana, 0, 99);
        UpdateUIMana();
    }

    public void IncreaseMana(int manaPoint)
    {
        mana += manaPoint;
        mana = Mathf.Clamp(mana, 0, 99);
        UpdateUIMana();
    }

    /// <summary>
    /// Pads to six digits: 42 becomes "000042"; scores of 100000 and above get no padding.
    /// </summary>
    private void UpdateUIScore()
    {
        string scoreText = string.Empty;
        if (score < 10)
        {
            scoreText += "00000";
        }
        else if (score < 100)
        {
            scoreText += "0000";
        }
        else if (score < 1000)
        {
            scoreText += "000";
        }
        else if (score < 10000)
        {
            scoreText += "00";
        }
        else if (score < 100000)
        {
            scoreText += "0";
        }
        scoreText += score;

        MessageDispatcher.SendMessage(this, UIManager.GameUITextType.Score, EventID.UIManager.OnGameUITextChanged.ToString(), scoreText, 0);
    }

    /// <summary>
    /// Pads to three digits: 7 becomes "007"; values of 1000 or more print in full.
    /// </summary>
    private void UpdateUITimer()
    {
        string timerText = string.Empty;

        if (timer < 10)
        {
            timerText += "00";
        }
        else if (timer < 100)
        {
            timerText += "0";
        }
        timerText += timer;

        MessageDispatcher.SendMessage(this, UIManager.GameUITextType.Timer, EventID.UIManager.OnGameUITextChanged.ToString(), timerText, 0);
    }

    private void UpdateUIMana()
    {
        string manaText = string.Empty;

        if (mana < 10)
        {
            manaText += "0";
        }
        manaText += mana;

        MessageDispatcher.SendMessage(this, UIManager.GameUITextType.Mana, EventID.UIManager.OnGameUITextChanged.ToString(), manaText, 0);
        // Also asks the skill buttons to recheck, since mana changed.
        MessageDispatcher.SendMessage(EventID.UIButtonManager.OnCheckToShowButtonSkill.ToString());
    }

    private void UpdateUI()
    {
        UpdateUIScore();
        UpdateUITimer();
        UpdateUIMana();
    }

    private void OnPressButtonPause(IMessage msg)
    {
        // The message data must be a bool: true pauses and false resumes.
        if((bool)msg.Data)
        {
            PauseGame();        
        }
        else
        {
            ResumeGame();
        }
    }

    public void FreezeGame()
    {
        freezeCoroutine = FreezeCoroutine();
        StartCoroutine(freezeCoroutine);
    }

    /// <summary>
    /// Time scale 0 halts the scaled WaitForSeconds in the countdown and freeze coroutines, so the
    /// level timer stops while paused.
    /// </summary>
    public void PauseGame()
    {
        SetBackKeyState = BackKeyState.PauseDialog;
        Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_pause.ToString());
        SoundManager.Instance.PlaySound(SoundManager.Instance.pause);
        isPaused = true;
        Time.timeScale = 0;

        // Range(0, 100) gives 0..99, so rand below 50 shows an ad on about half of pauses, unless
        // ads are removed.
        int rand = Random.Range(0, 100);
        if(rand < 50 && !ShopManager.Instance.RemoveAds)
        {
            AdmobManager.Instance.ShowAd();
        }
    }
    public void ResumeGame()
    {
        SetBackKeyState = BackKeyState.GameScene;
        Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_resume.ToString());
        isPaused = false;
        Time.timeScale = 1;
    }

    public void OpenShop()
    {
        MessageDispatcher.SendMessage(EventID.GameManager.OnPauseGame.ToString());
        SoundManager.Instance.PlaySound(SoundManager.Instance.pause);
        isPaused = true;
        Time.timeScale = 0;
        uiManager.ShowShopUI();
    }

    public void CloseShop()
    {
        MessageDispatcher.SendMessage(EventID.GameManager.OnPauseGame.ToString());
        isPaused = false;
        Time.timeScale = 1;
        uiManager.HideShopUI();
    }
    /// <summary>
    /// Restores the player and mana (99 with unlimited energy, else 0) but keeps the score, then
    /// reloads the scene from GetReplaySceneIndex.
    /// </summary>
    private void OnReplayGame(IMessage msg)
    {
        player.ResetBlood();

        if(ShopManager.Instance.UnlimitedEnergy)
        {
            mana = 99;
        }
        else
        {
            mana = 0;
        }

        UpdateUIMana();

        MessageDispatcher.SendMessage(EventID.Item.OnRemoveSkillItem.ToString());
        MessageDispatcher.SendMessage(EventID.SceneManager.OnUnLoadScene.ToString());
        MessageDispatcher.SendMessage(this, EventID.SceneManager.OnLoadScene.ToString(), sceneManager.GetReplaySceneIndex());
    }

    /// <summary>
    /// Unlike a replay, this clears the score. msg.Data must be a SceneIndex. UpdateUI then
    /// refreshes all three fields.
    /// </summary>
    private void OnStartLevel(IMessage msg)
    {
        score = 0;

        if (ShopManager.Instance.UnlimitedEnergy)
        {
            mana = 99;
        }
        else
        {
            mana = 0;
        }


        MessageDispatcher.SendMessage(EventID.Item.OnRemoveSkillItem.ToString());
        MessageDispatcher.SendMessage(EventID.SceneManager.OnUnLoadScene.ToString());
        MessageDispatcher.SendMessage(this, EventID.SceneManager.OnLoadScene.ToString(), (SceneIndex)msg.Data);
        UpdateUI();
    }

    public void ResetAllActivedObjects()
    {
        MessageDispatcher.SendMessage(EventID.ResetType.OnResetObjectsWhenUnloadScene.ToString());
    }

    private void GameOver()
    {
        isGameOver = true;
       
        uiManager.ShowGameOverUI();
        MusicManager.Instance.StopMusic();

        Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseEvenID.gameplay_level_fail.ToString() + "_" + sceneManager.CurrentSceneIndex.ToString());
    }

    /// <summary>
    /// Runs the map setup and fade-in. NeedFakeStatus picks which Player instance is used and,
    /// further down, which mana sprite is shown.
    /// </summary>
    public void OnLoadMapScene(Map mapScene)
    {
        if (FirebaseManager.Instance.NeedFakeStatus())
        {
            player = playerFake;
        }
        else
        {
            player = playerNotFake;
        }

        AdmobManager.Instance.PreLoadVideo();

        sceneManager.SetUnlockMap(mapScene.MapUnlockIndex);
        MessageDispatcher.SendMessage(this, UIManager.GameUITextType.Stage, EventID.UIManager.OnGameUITextChanged.ToString(), mapScene.StageName);
        // The camera bounds span from the origin to the map's BoundX by BoundY.
        followingCamera.boundingBox.width = mapScene.BoundX;
        followingCamera.boundingBox.height = mapScene.BoundY;
        followingCamera.boundingBox.x = 0;
        followingCamera.boundingBox.y = 0;
        timer = mapScene.Timer;
        uiButtonManager.ActiveButtonShop(!mapScene.IsMapBoss());
        itemManager.CheckToRemoveFireWheelShield();

        if(FirebaseManager.Instance.NeedFakeStatus())
        {
            imgMana.sprite = sprManaFake;
        }
        else
        {
            imgMana.sprite = sprMana;
        }

        UpdateUITimer();
        uiManager.ChangeTimerColor(Color.white);

        // The start position is set now and again when the fade completes.
        player.SetPlayerPosition(mapScene.InitPlayerPosition);
        // A negative x scale mirrors the player so it faces left.
        player.transform.localScale = new Vector3(mapScene.PlayerFaceLeft ? -1 : 1, 1, 1);
        followingCamera.transform.position = new Vector3(mapScene.InitPlayerPosition.x, followingCamera.transform.position.y, followingCamera.transform.position.z);
        followingCamera.gameObject.SetActive(true);
        playerButtonsUI.SetActive(false);

        // Long fade of 2.7 seconds when the map asks for it, else a near-instant 0.1 seconds.
        float fadeInTime = mapScene.NeedFadeIn ? 2.7f : 0.1f;
        uiManager.FadeImage.gameObject.SetActive(true);
        // Makes the fade image fully opaque before tweening its alpha down to 0.
        uiManager.FadeImage.color = new Color(uiManager.FadeImage.color.r, uiManager.FadeImage.color.g, uiManager.FadeImage.color.b, 1);
        LeanTween.alpha(uiManager.FadeImage.rectTransform, 0, fadeInTime).setEase(LeanTweenType.easeInCirc).setOnComplete(()=> {
            playerButtonsUI.SetActive(true);
            SetBackKeyState = BackKeyState.GameScene;
            player.SetPlayerPosition(mapScene.InitPlayerPosition);

            // AutoClimbing of -1 simulates holding left and 1 holding right; any other value sends
            // no press.
            if(mapScene.AutoClimbing == -1)
            {
                MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonLeft.ToString(), true);
            }
            else if(mapScene.AutoClimbing == 1)
            {
                MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonRight.ToString(), true);
            }


            followingCamera.SetTarget(player.transform);
            followingCamera.SetPositionY(player.transform.position.y);
            player.gameObject.SetActive(true);

            uiManager.FadeImage.gameObject.SetActive(false);
            MessageDispatcher.SendMessage(EventID.SceneManager.OnFadeInMapSceneCompleted.ToString());

            StartCountDownTimer();

            MusicManager.Instance.SetVolume(mapScene.MusicVolume);
            // "STAGE-1-1" starts its music only after the fade; every other stage starts it at
            // once below.
            if (mapScene.BgMusic != null && mapScene.StageName.Equals("STAGE-1-1"))
            {
                MusicManager.Instance.PlayMusic(mapScene.BgMusic);
            }
        });

        MusicManager.Instance.SetVolume(mapScene.MusicVolume);
        if (mapScene.BgMusic != null && !mapScene.StageName.Equals("STAGE-1-1"))
        {
            MusicManager.Instance.PlayMusic(mapScene.BgMusic);
        }

        Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseEvenID.gameplay_level_start.ToString() + "_" + sceneManager.CurrentSceneIndex.ToString());
    }

    public void OnUnloadMapScene()
    {
        Time.timeScale = 1;
        MessageDispatcher.SendMessage(EventID.Player.OnResetControllerActions.ToString());
        if (IsPaused)
        {
            // Sends the pause-off message, which reaches OnPressButtonPause and runs ResumeGame,
            // clearing isPaused and setting backKeyState to GameScene.
            MessageDispatcher.SendMessage(this, EventID.UIButtonManager.OnPressButtonPause.ToString(), false);
        }

        if(isGameOver)
        {
            isGameOver = false;
            uiManager.HideGameOverUI();
            uiManager.FadeImage.gameObject.SetActive(false);
        }

        // Stops any fade still running, so its completion code does not act on the map being left.
        LeanTween.cancelAll();
        // Also ends the freeze coroutine before it can clear isFreeze, which is why the flag is
        // cleared by hand next.
        StopAllCoroutines();
        ResetAllActivedObjects();
        isFreeze = false;
    }

    public void FadeOutMapScene(bool needFadeOut, SceneIndex sceneIndex)
    {
        // Time is frozen, so setIgnoreTimeScale below lets the tween run in real time; on
        // completion it swaps scenes and logs the level pass.
        Time.timeScale = 0;
        float fadeOutTime = needFadeOut ? 2.7f : 0.1f;
        playerButtonsUI.SetActive(false);
        uiManager.FadeImage.gameObject.SetActive(true);
        uiManager.FadeImage.color = new Color(uiManager.FadeImage.color.r, uiManager.FadeImage.color.g, uiManager.FadeImage.color.b, 0);
        LeanTween.alpha(uiManager.FadeImage.rectTransform, 1, fadeOutTime).setEase(LeanTweenType.easeInCirc).setIgnoreTimeScale(true).setOnComplete(()=> {
            uiManager.FadeImage.gameObject.SetActive(false);
            followingCamera.gameObject.SetActive(false);
            MessageDispatcher.SendMessage(EventID.SceneManager.OnUnLoadScene.ToString());
            MessageDispatcher.SendMessage(this, EventID.SceneManager.OnLoadScene.ToString(), sceneIndex);
            Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseEvenID.gameplay_level_pass.ToString() + "_" + sceneManager.CurrentSceneIndex.ToString());
            FacebookManager.Instance.LogCompleteLevel(sceneManager.CurrentSceneIndex.ToString());
        });
    }

    /// <summary>
    /// Setting backKeyState to None makes Escape do nothing during the one-second fade, which stops
    /// at the alpha of GetTransparentBGColor and then calls GameOver.
    /// </summary>
    public void FadeOutWhenGameOver()
    {
        SetBackKeyState = BackKeyState.None;
        Time.timeScale = 0;
        float fadeOutTime = 1;
        playerButtonsUI.SetActive(false);
        uiManager.FadeImage.gameObject.SetActive(true);
        // Keeps the fade colour's r, g and b, as the other fades do, and starts from transparent.
        uiManager.FadeImage.color = new Color(uiManager.FadeImage.color.r, uiManager.FadeImage.color.g, uiManager.FadeImage.color.b, 0);
        LeanTween.alpha(uiManager.FadeImage.rectTransform, uiManager.GetTransparentBGColor().a, fadeOutTime).setEase(LeanTweenType.easeInCirc).setIgnoreTimeScale(true).setOnComplete(() =>
            {
                GameOver();
            });
    }

    public void ShowContinueDialog(bool isRecoverHealth)
    {
        // Gameplay stays frozen until ContinueLevel sets the time scale back to 1.
        Time.timeScale = 0;
        uiManager.ShowContinueLevelUI(isRecoverHealth);
    }

    private void ContinueLevel(IMessage msg)
    {
        Time.timeScale = 1;
        player.ResetWhenContinueLevel();
        player.transform.localScale = new Vector3(sceneManager.CurrentMap.PlayerFaceLeft ? -1 : 1, 1, 1);
        player.OnContinueLevel();
        MessageDispatcher.SendMessage(EventID.Player.OnResetControllerActions.ToString());
        uiManager.HideContinueLevelUI();
        playerButtonsUI.SetActive(true);

        // Casts 5 units down from the player's x at the camera's height against layerMaskCheck; on
        // a hit the player moves to the hit object's transform position, not the hit point.
        RaycastHit2D hit2D = Physics2D.Raycast(new Vector2(player.transform.position.x, followingCamera.transform.position.y), Vector2.down, 5, layerMaskCheck);
        if (hit2D != false && hit2D.transform != null)
        {
            player.SetPlayerPosition(hit2D.transform.position);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // Each screen state maps Escape to one button action; None and any unlisted state do
            // nothing.
            if (backKeyState == BackKeyState.GameScene)
            {
                uiButtonManager.PressButtonPause(true);
            }
            else if (backKeyState == BackKeyState.Home)
            {
                uiButtonManager.PressedButtonExit();
            }
            else if (backKeyState == BackKeyState.PauseDialog)
            {
                uiButtonManager.PressButtonPause(false);
            }
            else if (backKeyState == BackKeyState.SelectLevel)
            {
                uiButtonManager.PressButtonBackFromSelectLevel();
            }
            else if (backKeyState == BackKeyState.Shop)
            {
                uiButtonManager.PressButtonCloseShop();
            }
            else if (backKeyState == BackKeyState.ExitDialog)
            {
                uiButtonManager.PressedButtonExitNo();
            }
            else if(backKeyState == BackKeyState.ContinueLevel)
            {
                uiManager.HideConTinueLevelUIWhenClickNoThanks();
            }
        }
    }

    /// <summary>
    /// The parameter hides the isPaused field. Backgrounding the app during gameplay opens the
    /// pause dialog.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        if (isPaused && backKeyState == BackKeyState.GameScene)
        {
            uiButtonManager.PressButtonPause(true);
        }
    }

    public void ActiveHomeSceneCamera(bool isActive)
    {
        homeSceneCamera.gameObject.SetActive(isActive);
    }

    public FollowingCamera GetFollowingCamera()
    {
        return followingCamera;
    }

    /// <param name="pos">Position to show effect</param>
    /// <param name="nextSceneIndex">Next map scene</param>
    public void ShowBossDieEffect(Vector3 pos, SceneIndex nextSceneIndex)
    {
        bossDieEffect.transform.position = pos;
        bossDieEffect.gameObject.SetActive(true);
        bossDieEffect.PlayAnimation(nextSceneIndex);

        // Stops the level countdown so the timer neither ticks nor triggers a time-out death while
        // the boss effect plays.
        StopCoroutine(countDownTimerCoroutine);
    }

    public void ShowExplosionEffect(Vector3 pos)
    {
        GameObject effect = PoolManager.Instance.ExplosionPool.GetPooledObject();
        effect.transform.position = pos;
        effect.SetActive(true);
        effect.GetComponent<Animator>().Play("explosion", 0, 0);
        SoundManager.Instance.PlaySound(SoundManager.Instance.enemy_die);
    }

    public void CountDownScoreEffect(SceneIndex sceneIndex)
    {
        countDownScoreCoroutine = CountDownScoreCoroutine(sceneIndex);
        StartCoroutine(countDownScoreCoroutine);
    }

    /// <summary>
    /// Ticks once per scaled second. From 9 downward each tick plays the warning sound and turns
    /// the timer red. At 0 the player dies by time-out, at once if the timer was already 0.
    /// </summary>
    private IEnumerator CountDownTimerCoroutine()
    {
        while (timer > 0)
        {
            yield return new WaitForSeconds(1);
            timer--;

            if (timer < 10)
            {
                SoundManager.Instance.PlaySound(SoundManager.Instance.countdown_10s);
                uiManager.ChangeTimerColor(Color.red);
            }
            UpdateUITimer();
        }
        player.OnDieWhenTimeOut();
    }

    /// <summary>
    /// Turns leftover time into score, one second per 0.05 s worth 160 points: 30 seconds left adds
    /// 4800 over about 1.5 s. The next scene then loads unless the rate dialog opened.
    /// </summary>
    private IEnumerator CountDownScoreCoroutine(SceneIndex sceneIndex)
    {
        while (timer > 0)
        {
            yield return new WaitForSeconds(0.05f);
            timer--;
            UpdateUITimer();
            IncreaseScore(160);
            SoundManager.Instance.PlaySound(SoundManager.Instance.countdown_time);
        }

        if(!CheckToShowRateDialog(sceneIndex))
        {
            FadeOutMapScene(true, sceneIndex);
        }
    }

    /// <summary>
    /// For the six listed scenes, opens the rate dialog until the "rate_time" count in PlayerPrefs
    /// reaches 3, and returns true so the caller skips the fade-out. Otherwise it returns false.
    /// </summary>
    private bool CheckToShowRateDialog(SceneIndex sceneIndex)
    {
        int rateTime = PlayerPrefs.GetInt("rate_time", 0);
        if(sceneIndex == SceneIndex.STAGE_2_1_1 || sceneIndex == SceneIndex.STAGE_3_1 || sceneIndex == SceneIndex.STAGE_1_1 ||
            sceneIndex == SceneIndex.STAGE_2_1_1_FAKE || sceneIndex == SceneIndex.STAGE_3_1_FAKE || sceneIndex == SceneIndex.STAGE_1_1_FAKE)
        {   
            
            if(rateTime < 3)
            {
                nextMapSceneRateDialog = sceneIndex;
                uiManager.ActiveRateDialog(true);
                PlayerPrefs.SetInt("rate_time", rateTime + 1);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Raises isFreeze and announces it, then clears both after 5 seconds of scaled time, so
    /// pausing lengthens the freeze.
    /// </summary>
    private IEnumerator FreezeCoroutine()
    {
        isFreeze = true;

        MessageDispatcher.SendMessage(this, EventID.Item.OnFreezeTime.ToString(), true);

        yield return new WaitForSeconds(5);

        isFreeze = false;

        MessageDispatcher.SendMessage(this, EventID.Item.OnFreezeTime.ToString(), false);
    }

    public static GameManager Instance
    {
        get
        {
            return _instance;
        }
    }
}
