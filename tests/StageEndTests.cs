/*
 * Plays a stage to its end and checks health bars, timer, score, PlayerPrefs and the next stage.
 * It covers the boss's death, dying and continuing, and the rate dialog. StartAtBoss moves the
 * player to x 52.5 and runs one frame; HitBoss attacks the given number of times, 0.4 s apart.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageEndTests : GameTest
{
    void HitBoss(int hits)
    {
        for (int i = 0; i < hits; i++)
        {
            Click("btnAttack");
            Wait(0.4f);
        }
    }

    void StartAtBoss()
    {
        StartMap();
        GameManager.Instance.player.SetPlayerPosition(new Vector3(52.5f, 2, 0));
        Frame();
    }

    [Fact]
    public void BossDeathScoresTimeOffersRateAndLeadsOnThroughTheDoor()
    {
        StartAtBoss();
        Assert.True(Active("boss"));
        HitBoss(2);
        // Each hit removes a fifth of the boss's health: after 2 hits the fill is 0.6, and 3 more
        // hide the boss.
        Assert.Equal(0.6f, Get<Image>("imgBossHealth").fillAmount, 3);
        HitBoss(3);
        Assert.False(Active("boss"));
        Assert.Equal("boss_explosion", Get<Animator>("bossDieEffect").CurrentStateName);
        // The remaining seconds are read from the text after "TIMER-". Over the next 5 s they run
        // down to zero and the score becomes those seconds times 160; for example, 40 left gives
        // SCORE-006400.
        int left = int.Parse(Text("txtTimer").Substring(6));
        Wait(5);
        Assert.Equal("TIMER-000", Text("txtTimer"));
        Assert.Equal("SCORE-" + (left * 160).ToString("000000"), Text("txtScore"));
        Assert.True(Active("RateDialog"));
        Assert.Equal(1, PlayerPrefs.GetInt("rate_time"));
        Click("btnCloseRate");
        Wait(6);
        Assert.Equal("STAGE-2-1-1", Text("txtStage"));
        Assert.Equal(1, PlayerPrefs.GetInt(SceneManager.CURRENT_UNLOCK_MAP));
        Hold("btnRight", true);
        Wait(4);
        Assert.Equal("STAGE-2-1-2", Text("txtStage"));
    }

    [Fact]
    public void EnemyHurtsThenContinueByVideoAndNoThanksToGameOverKeepFadeTint()
    {
        StartMap();
        Image fade = Get<Image>("FadeImage");
        // The fade image is given a red tint before the player dies, so the checks after the
        // continue and game-over dialogs show that neither dialog changes its red or green.
        fade.color = new Color(0.5f, 0.1f, 0.1f, 1);
        Image health = Get<Image>("imgPlayerHealth");
        Hold("btnRight", true);
        Until(() => health.fillAmount < 1);
        Assert.Equal(2f / 3, health.fillAmount, 3);
        Until(() => Active("ContinueDialog"));
        Assert.Equal(0f, health.fillAmount);
        Assert.Equal(UIManager.CONTINUE_TITLE, Text("txtContinueTitle"));
        Assert.Equal((0.5f, 0.1f), (fade.color.r, fade.color.g));
        Click("btnWatchVideo");
        Assert.False(Active("ContinueDialog"));
        Assert.Equal(1f, health.fillAmount);
        Assert.Equal(1f, Time.timeScale);
        Hold("btnRight", false);
        Hold("btnRight", true);
        Until(() => Active("ContinueDialog"));
        Click("btnNoThanks");
        Wait(1.2f);
        Assert.True(Active("GameOver"));
        Assert.Equal((0.5f, 0.1f), (fade.color.r, fade.color.g));
        Click("btnReplay");
        Assert.False(Active("GameOver"));
        Assert.Equal("TIMER-060", Text("txtTimer"));
        Wait(3);
        Assert.True(Active("btnRight"));
        // After replay and 3 s, the player is back at x 3 with full health.
        Assert.Equal(3f, GameManager.Instance.player.transform.position.x);
        Assert.Equal(1f, health.fillAmount);
    }

    [Fact]
    public void RateOpensTheStorePageAndStopsFurtherOffers()
    {
        StartAtBoss();
        HitBoss(5);
        Wait(5);
        Click("btnRate");
        Assert.True(Logged("OpenURL: market://details?id=com.example.game"));
        // Rating sets rate_time to 10, well past the limit of 3, so the next boss death goes
        // straight on to STAGE-2-1-1 without the dialog.
        Assert.Equal(10, PlayerPrefs.GetInt("rate_time"));
        EngineHost.ClearWorld();
        StartAtBoss();
        HitBoss(5);
        Wait(8);
        Assert.False(Active("RateDialog"));
        Assert.Equal("STAGE-2-1-1", Text("txtStage"));
    }
}
