using UnityEngine;
using com.ootii.Messages;

/// <summary>
/// A map's boss: started after the fade-in, loses one point per hit of the player's attacks, and at
/// zero shows the death effect that leads to the next scene.
/// </summary>
public class Boss : MonoBehaviour
{
    [SerializeField] private int maxHealth = 5;
    [SerializeField] private SceneIndex nextSceneIndex;

    private int health;

    /// <summary>
    /// Resets health and reports a full bar (1) before the boss starts fighting; without it a
    /// reused boss would start with the health it died with.
    /// </summary>
    public void GetStarted()
    {
        health = maxHealth;
        gameObject.SetActive(true);
        MessageDispatcher.SendMessage(this, EventID.UIManager.OnBossHpChanged.ToString(), 1f, 0);
        MusicManager.Instance.PlayMusic(MusicManager.Instance.boss_music);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Hits after death are ignored, so the death sound and effect run only once.
        if (health <= 0)
        {
            return;
        }

        if (other.tag.Equals("Throwing_star"))
        {
            // A throwing star is used up by the hit; the other attacks stay active.
            other.gameObject.SetActive(false);
        }

        if (!other.tag.Equals("Player_cut_collider") && !other.tag.Equals("Throwing_star") && !other.tag.Equals("Return_throwing_star")
            && !other.tag.Equals("Fire_wheel") && !other.tag.Equals("Fire_wheel_shield"))
        {
            return;
        }

        health--;
        SoundManager.Instance.PlaySound(SoundManager.Instance.boss_damage);
        // Fraction of full health, e.g. 3 of 5 left gives 0.6.
        MessageDispatcher.SendMessage(this, EventID.UIManager.OnBossHpChanged.ToString(), (float)health / maxHealth, 0);

        if (health <= 0)
        {
            SoundManager.Instance.PlaySound(SoundManager.Instance.boss_die);
            GameManager.Instance.ShowBossDieEffect(transform.position, nextSceneIndex);
            gameObject.SetActive(false);
        }
    }
}
