/*
 * Counts the player's health in hits against a maximum read from FirebaseManager and reports the
 * fraction through OnPlayerHpChanged. Each trigger with an AddForceDetector costs one point and
 * may push the player away. At zero the controller is switched off and the continue dialog shown.
 * OnEnable restores full health and control, landing sends OnPlayerGrounded, and animator states
 * drive the cut collider and skill use.
 */
using UnityEngine;
using com.ootii.Messages;
using CreativeSpore.SmartColliders;

/// <summary>
/// The hero: health, damage with knockback, death and continue, landing, and the attack colliders
/// and skills that follow the animator states.
/// </summary>
public class Player : MonoBehaviour
{
    [SerializeField] private GameObject cutCollider, jumpAndSlashCollider, fireWheelShield;

    private PlatformCharacterController controller;
    private int health;
    private bool isDead;
    private bool wasGrounded;

    private int MaxHealth
    {
        get
        {
            // Read on each use rather than cached, so every reset and every health report uses the
            // current value.
            return FirebaseManager.Instance.PlayerHealth;
        }
    }

    private void Awake()
    {
        controller = GetComponent<PlatformCharacterController>();
        // PlatformCharacterAnimator adds its own handler in Start; both run.
        GetComponent<PlatformCharacterAnimator>().OnStateChanged += OnAnimatorStateChanged;
        MessageDispatcher.AddListener(EventID.ResetType.OnResetObjectsWhenUnloadScene.ToString(), OnResetObjectsWhenUnloadScene, true);
    }

    private void OnEnable()
    {
        ResetWhenContinueLevel();
        OnContinueLevel();
    }

    private void Update()
    {
        // The message goes out only on the frame the controller turns from airborne to grounded,
        // not on every grounded frame.
        bool isGrounded = controller.IsGrounded;
        if (isGrounded && !wasGrounded)
        {
            MessageDispatcher.SendMessage(EventID.Player.OnPlayerGrounded.ToString());
        }
        wasGrounded = isGrounded;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        AddForceDetector detector = other.GetComponent<AddForceDetector>();
        // A dead player takes no more hits, so Die and the continue dialog happen once per life.
        if (detector == null || isDead)
        {
            return;
        }

        // Pushed away from the detector, unless it ignores the side the player comes from.
        bool isLeft = transform.position.x < other.transform.position.x;
        if (!detector.Ignore(isLeft))
        {
            Vector2 force = detector.ForceImpact;
            controller.AddForce(new Vector2(isLeft ? -Mathf.Abs(force.x) : Mathf.Abs(force.x), force.y));
        }

        // The point is lost even when the detector ignores this side and no force is applied.
        health--;
        SoundManager.Instance.PlaySound(SoundManager.Instance.player_damage);
        SendHealth();

        if (health <= 0)
        {
            Die();
            GameManager.Instance.ShowContinueDialog(false);
        }
    }

    private void OnAnimatorStateChanged(PlatformCharacterAnimator source, PlatformCharacterAnimator.eState prevState, PlatformCharacterAnimator.eState newState)
    {
        // Active only in the cut and sit_cut states; any other state switches it off.
        cutCollider.SetActive(newState == PlatformCharacterAnimator.eState.cut || newState == PlatformCharacterAnimator.eState.sit_cut);

        if (newState == PlatformCharacterAnimator.eState.shoot)
        {
            MessageDispatcher.SendMessage(this, EventID.Player.OnPlayerUseSkill.ToString(), transform.position, 0);
        }
    }

    private void OnResetObjectsWhenUnloadScene(IMessage msg)
    {
        cutCollider.SetActive(false);
        jumpAndSlashCollider.SetActive(false);
        fireWheelShield.SetActive(false);
        gameObject.SetActive(false);
    }

    private void SendHealth()
    {
        // Sends a fraction from 0 to 1: 3 points left of 5 gives 0.6.
        MessageDispatcher.SendMessage(this, EventID.UIManager.OnPlayerHpChanged.ToString(), (float)health / MaxHealth, 0);
    }

    private void Die()
    {
        isDead = true;
        // Movement stays off until OnContinueLevel or OnEnable turns the controller back on.
        controller.enabled = false;
    }

    public void ResetBlood()
    {
        health = MaxHealth;
        SendHealth();
    }

    public void OnDieWhenTimeOut()
    {
        Die();
        GameManager.Instance.FadeOutWhenGameOver();
    }

    public void ResetWhenContinueLevel()
    {
        isDead = false;
        ResetBlood();
    }

    public void OnContinueLevel()
    {
        controller.enabled = true;
    }

    /// <summary>
    /// Also called while the player is inactive, before its Awake.
    /// </summary>
    public void SetPlayerPosition(Vector3 position)
    {
        transform.position = position;
        // Fetched here instead of using the cached field, which is still unset when this runs
        // before Awake; forces and vertical speed are cleared so the player does not keep moving
        // after the jump.
        PlatformCharacterController characterController = GetComponent<PlatformCharacterController>();
        characterController.RemoveForce(true);
        characterController.PlatformCharacterPhysics.VSpeed = 0f;
    }

    public void ActiveJumpAndSlashCollider(bool isActive)
    {
        jumpAndSlashCollider.SetActive(isActive);
    }

    public void OnUseFireWheelSkill()
    {
        fireWheelShield.SetActive(true);
    }

    public void CheckToDisableFireWheelSkill()
    {
        fireWheelShield.SetActive(false);
    }
}
