/*
 * Plays map 0 and map 1 by holding the direction buttons and clicking attack, then checks the
 * items dropped by cut holders, the mana each skill costs and the pooled enemies. Pool contents
 * are read from each ObjectPooler's list, counting objects by their own active flag. The
 * positions, texts and sprite names asserted are the ones the scene gives these maps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemAndEnemyTests : GameTest
{
    /// <summary>
    /// Holds the button toward x until the player reaches or passes it, then lets go. Multiplying
    /// by side makes one check work both ways: going from 2 to 4 gives side 1 and stops once X - 4
    /// &gt;= 0. If the player already stands at x, side is 0, btnLeft is held for one frame and
    /// Until ends at once. Until fails the test after 1800 frames.
    /// </summary>
    void WalkTo(float x)
    {
        float side = Math.Sign(x - X("player"));
        string button = side > 0 ? "btnRight" : "btnLeft";
        Hold(button, true);
        Until(() => (X("player") - x) * side >= 0);
        Hold(button, false);
    }

    /// <summary>
    /// An attack click, then half a second (15 frames) of play before the next step.
    /// </summary>
    void Cut()
    {
        Click("btnAttack");
        Wait(0.5f);
    }

    /// <summary>
    /// activeSelf, not activeInHierarchy, so an object counts by its own flag even when a parent is
    /// inactive.
    /// </summary>
    List<GameObject> Actives(string pool)
    {
        return Get<ObjectPooler>(pool).Pooler.FindAll(o => o.activeSelf);
    }

    [Fact]
    public void CutHoldersReleaseItemsThatGivePointsManaAndTheStarSkill()
    {
        StartMap();
        // The expected x values follow the pool's list order, so a change in spawn order fails
        // this check even with the same positions.
        Assert.Equal(new[] { 4f, 11f, 16f }, Actives("ItemHolderPool").ConvertAll(o => o.transform.position.x));
        Cut();
        GameObject item = Assert.Single(Actives("ItemPool"));
        Assert.Equal(new Vector3(4, 2, 0), item.transform.position);
        Assert.Equal("item_Add500Points", item.GetComponent<SpriteRenderer>().sprite.name);
        WalkTo(4);
        Assert.Equal("SCORE-000500", Text("txtScore"));
        Assert.Empty(Actives("ItemPool"));
        WalkTo(9.5f);
        Cut();
        WalkTo(10.5f);
        // Mana text is a dash and two digits, so 10 mana shows as "-10".
        Assert.Equal("-10", Text("txtMana"));
        Assert.False(Active("btnSkill"));
        WalkTo(14.5f);
        Cut();
        WalkTo(15.5f);
        Assert.Equal("item_ThrowingStar", Get<Image>("imgItem").sprite.name);
        Assert.True(Active("imgItem"));
        Click("btnSkill");
        Frame();
        Assert.Single(Actives("ThrowingStarPool"));
        // The star skill costs 3 mana, as in the next test's table, so 10 drops to 7 and shows
        // "-07".
        Assert.Equal("-07", Text("txtMana"));
    }

    [Fact]
    public void SkillsNeedTheirManaCost()
    {
        PlayerPrefs.SetInt("unlock_map", 1);
        StartMap("btnMap1");
        foreach (var (video, pool, cost) in new[] { ("Star", "ThrowingStarPool", 3), ("Boomerang", "ReturnThrowingStarPool", 5), ("FireWheel", "FireWheelPool", 5) })
        {
            Click("btnShop");
            Click("btnVideo" + video);
            Wait(1);
            // Removing 99 and then adding cost - 1 leaves mana one short of the skill's cost: 2
            // for the star and 4 for the boomerang and the fire wheel. The text check below relies
            // on mana ending at exactly cost - 1.
            GameManager.Instance.DecreaseMana(99);
            GameManager.Instance.IncreaseMana(cost - 1);
            Assert.False(Active("btnSkill"));
            // With btnUp held the attack becomes a shot. Short of mana, the player still plays
            // "shoot", but no projectile leaves the pool and no mana is spent.
            Hold("btnUp", true);
            Click("btnAttack");
            Assert.Equal("shoot", Get<Animator>("player").CurrentStateName);
            Assert.Empty(Actives(pool));
            Assert.Equal("-0" + (cost - 1), Text("txtMana"));
            Hold("btnUp", false);
            Wait(0.5f);
            // One more mana reaches the cost exactly and the skill button appears, so the cost
            // itself is the threshold.
            GameManager.Instance.IncreaseMana(1);
            Assert.True(Active("btnSkill"));
        }
    }

    [Fact]
    public void EnemiesComeIntoViewDieToTheCutAndStopInTimeFreeze()
    {
        StartMap();
        // At 17 no enemy is out yet, and at 19.5 exactly one has spawned, so spawning follows the
        // player's position.
        WalkTo(17);
        Assert.Empty(Actives("BaseballManPool"));
        WalkTo(19.5f);
        GameObject enemy = Assert.Single(Actives("BaseballManPool"));
        // Waits until the enemy is within reach (x below 22.3), so that a single attack and one
        // frame are enough to remove it.
        Until(() => enemy.transform.position.x < 22.3f);
        Click("btnAttack");
        Frame();
        Assert.False(enemy.activeSelf);
        GameObject explosion = Assert.Single(Actives("ExplosionPool"));
        Assert.Equal("explosion", explosion.GetComponent<Animator>().CurrentStateName);
        Wait(0.5f);
        WalkTo(21.5f);
        Cut();
        WalkTo(15);
        WalkTo(17.5f);
        enemy = Assert.Single(Actives("BaseballManPool"));
        WalkTo(22.3f);
        // The x is read before Wait(1), 30 frames; an equal x afterwards, with the enemy still
        // active, shows it did not move.
        float x = enemy.transform.position.x;
        Wait(1);
        Assert.True(enemy.activeSelf);
        Assert.Equal(x, enemy.transform.position.x);
    }
}
