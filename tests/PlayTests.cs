/*
 * Plays a map through the on-screen buttons and checks HUD text, timer colour, animator states,
 * sounds and camera position as time passes. State returns the player animator's current state,
 * and LastSound returns the sound manager's most recent one-shot clip. HangOnWall leaves the
 * player in climb_idle with no button held.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    string State()
    {
        return Get<Animator>("player").CurrentStateName;
    }

    AudioClip LastSound()
    {
        return Get<AudioSource>("SoundManager").lastOneShot;
    }

    [Fact]
    public void MapShowsHudAndBoundsAndTimesOut()
    {
        StartMap();
        Assert.Equal(new[] { "SCORE-000000", "TIMER-060", "-00", "STAGE-1-1" }, new[] { Text("txtScore"), Text("txtTimer"), Text("txtMana"), Text("txtStage") });
        Assert.Equal(new Rect(0, 0, 60, 10), Get<FollowingCamera>("followingCamera").boundingBox);
        Assert.Equal("music_stage_1_1", Get<AudioSource>("MusicManager").clip.name);
        // The timer turns red only below 10: it is white at TIMER-010 and red at TIMER-009. The
        // eleven seconds that follow cover the nine that remain.
        Until(() => Text("txtTimer") == "TIMER-010");
        Assert.True(Get<Text>("txtTimer").color == Color.white);
        Until(() => Text("txtTimer") == "TIMER-009");
        Assert.True(Get<Text>("txtTimer").color == Color.red);
        Assert.False(Active("GameOver"));
        Wait(11);
        Assert.Equal("TIMER-000", Text("txtTimer"));
        Assert.True(Active("GameOver"));
    }

    [Fact]
    public void ButtonsMoveJumpAndCutWithTheCameraFollowing()
    {
        StartMap();
        Hold("btnRight", true);
        Wait(2);
        Assert.True(X("player") > 12);
        Assert.Equal("run", State());
        // The camera trails the player by one unit along x, checked to three decimals.
        Assert.Equal(X("player") - 1, X("followingCamera"), 3);
        Hold("btnRight", false);
        Hold("btnJump", true);
        Frame();
        Assert.Equal("jump", State());
        Assert.Equal("player_jump", LastSound().name);
        Hold("btnJump", false);
        Wait(1.5f);
        Assert.Equal("idle", State());
        Click("btnAttack");
        Frame();
        Assert.Equal("cut", State());
        Assert.Equal("player_cut", LastSound().name);
        Wait(0.5f);
        Assert.Equal("idle", State());
    }

    void HangOnWall()
    {
        Hold("btnLeft", true);
        Hold("btnJump", true);
        Hold("btnJump", false);
        Until(() => State() == "climb_idle");
        Hold("btnLeft", false);
    }

    [Fact]
    public void JumpTutorialShowsOnceAfterFiveSecondsOnTheWall()
    {
        StartMap();
        HangOnWall();
        // The timing brackets a five-second delay: 4.8 s on the wall is too short and 5.2 s is
        // enough. The show_jump_tut flag saved here keeps the second, six-second hang from showing
        // the tutorial again.
        Wait(4.8f);
        Assert.False(Active("JumpTutorial"));
        Wait(0.4f);
        Assert.True(Active("JumpTutorial"));
        Assert.Equal(1, PlayerPrefs.GetInt("show_jump_tut"));
        Hold("btnJump", true);
        Hold("btnJump", false);
        Until(() => State() == "idle");
        Assert.False(Active("JumpTutorial"));
        HangOnWall();
        Wait(6);
        Assert.False(Active("JumpTutorial"));
    }

    [Fact]
    public void CameraInABoxNarrowerThanItsViewKeepsToTheRightAndBottomClamps()
    {
        StartMap();
        Get<FollowingCamera>("followingCamera").boundingBox = new Rect(0, 0, 10, 4);
        Frame();
        // A box 10 wide is narrower than the view, so x settles at 10 − 5·16/9 ≈ 1.111, left of
        // the box origin, while y settles at 5 even though the box is only 4 tall.
        Assert.Equal(10 - 5 * 16f / 9, X("followingCamera"), 3);
        Assert.Equal(5, scene["followingCamera"].transform.position.y, 3);
    }

    [Fact]
    public void HudPadsAndClampsScoreAndMana()
    {
        StartMap();
        GameManager gm = GameManager.Instance;
        // Each pair is an increment and the six-digit text expected after it. The total is padded
        // with zeros, stops at 999999 (999842 + 1000) and drops to 000000 after two million is
        // subtracted.
        foreach (var (add, text) in new[] { (7, "000007"), (35, "000042"), (800, "000842"), (9000, "009842"), (90000, "099842"), (900000, "999842"), (1000, "999999"), (-2000000, "000000") })
        {
            gm.IncreaseScore(add);
            Assert.Equal("SCORE-" + text, Text("txtScore"));
        }
        // Mana shows two digits clamped to 0..99: 5 + 200 shows 99, and 99 − 100 shows 00.
        gm.IncreaseMana(5);
        Assert.Equal("-05", Text("txtMana"));
        gm.IncreaseMana(200);
        Assert.Equal("-99", Text("txtMana"));
        gm.DecreaseMana(100);
        Assert.Equal("-00", Text("txtMana"));
    }

    [Fact]
    public void AttackIsIgnoredDuringACutAndShootsWithUpHeld()
    {
        StartMap();
        // An attack pressed with up held while the first cut is still running leaves the state at
        // cut. The same press made after idle gives shoot.
        Click("btnAttack");
        Hold("btnUp", true);
        Click("btnAttack");
        Assert.Equal("cut", State());
        Until(() => State() == "idle");
        Click("btnAttack");
        Frame();
        Assert.Equal("shoot", State());
    }
}
