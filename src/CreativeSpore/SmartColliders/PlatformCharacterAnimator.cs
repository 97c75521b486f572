/*
 * Drives a platformer character's Animator from its controller's state and from attack messages.
 * Each Update commits the previously requested state, flips the sprite by the sign of its X scale,
 * then picks the next requested state from climbing, grounded, attack and vertical-speed
 * conditions. Committed changes raise OnStateChanged, which Start wires to _OnStateChanged; that
 * handler sets the wall-stick flag, plays sounds and tutorial hints, and plays the clip named
 * after the new state. Attack messages set isAttackState, which holds the attack state and blocks
 * horizontal movement on the ground until an attack state is left, the cut-finished coroutine
 * runs, or a reset message clears it.
 */
using System.Collections;
using UnityEngine;
using com.ootii.Messages;

namespace CreativeSpore.SmartColliders
{
    [RequireComponent(typeof(PlatformCharacterController))]
    [RequireComponent(typeof(Animator))]
    public class PlatformCharacterAnimator : MonoBehaviour 
    {
        /// <summary>
        /// Member names are passed to Animator.Play through ToString, so each one must match an
        /// Animator state name exactly; the one exception is a jump-and-slash cut, which plays
        /// "jump_and_slash".
        /// </summary>
        public enum eState
        {
            idle,
            run,
            jump,
            forcing,
            fall,
            climb,
            climb_idle,
            sit,
            cut,
            sit_cut,
            shoot
        }

        /// <summary>
        /// Raised from Update only when the committed state actually changes, with the old and new
        /// values.
        /// </summary>
        public delegate void OnStateChangedDelegate(PlatformCharacterAnimator source, eState prevState, eState newState);
        public OnStateChangedDelegate OnStateChanged;

        public bool IgnoreFallAnimation = false;

        private eState m_state;
        /// <summary>
        /// The requested state. Handlers and Update write it, but it only becomes m_state at the
        /// start of the next Update, so a request always shows one frame later.
        /// </summary>
        private eState m_nextState;

        private PlatformCharacterController m_platformCtrl;
        private Animator m_animator;

        /// <summary>
        /// Set only by SetPlayerAttackState from the jump state, and cleared as soon as any state
        /// other than cut is committed.
        /// </summary>
        private bool isJumpAndSlashState = false;
        private bool isAttackState = false;
        private IEnumerator waitForEndAnimationCut;

        public bool IsSpriteFacingRight = true;

        private void Awake()
        {
            MessageDispatcher.AddListener(EventID.Player.OnSetPlayerAttackState.ToString(), SetPlayerAttackState, true);
            MessageDispatcher.AddListener(EventID.Player.OnResetControllerActions.ToString(), OnResetPlayerControllerActions, true);
            MessageDispatcher.AddListener(EventID.Player.OnPlayerGrounded.ToString(), OnPlayerGrounded, true);
            MessageDispatcher.AddListener(EventID.UIButtonManager.OnClickButtonSkill.ToString(), OnPlayerPressButtonSkill, true);
        }

        private void OnPlayerGrounded(IMessage msg)
        {
            // Landing only removes the force while the committed state is forcing.
            if (m_state == eState.forcing)
            {
                m_platformCtrl.RemoveForce(true);
            }
        }

        void Start () 
        {
            m_platformCtrl = GetComponent<PlatformCharacterController>();
            m_animator = GetComponent<Animator>();

            OnStateChanged += _OnStateChanged;
        }

        void _OnStateChanged(PlatformCharacterAnimator source, eState prevState, eState newState)
        {
            // Wall climbing or sticking is enabled in airborne and climbing states; cut and shoot
            // count only in the air, so a ground slash leaves it false.
            SmartColliderUtil.enableClimbingOrStickingWall = newState == eState.jump || newState == eState.climb || newState == eState.fall || newState == eState.forcing || newState == eState.climb_idle
                                                            || (newState == eState.cut && !m_platformCtrl.IsGrounded) || (newState == eState.shoot && !m_platformCtrl.IsGrounded);
            
            // Leaving any attack state releases the attack lock and the horizontal-movement block
            // that Update sets while grounded.
            if (prevState == eState.cut || prevState == eState.sit_cut || prevState == eState.shoot)
            {
                isAttackState = false;
                m_platformCtrl.CanMoveHorizontal = true;
            }

            // Moving from forcing into either climb state removes the force, passing false where
            // landing passes true.
            if ((prevState == eState.forcing && newState == eState.climb_idle) || (prevState == eState.forcing && newState == eState.climb))
            {
                m_platformCtrl.RemoveForce(false);
            }

            if (newState == eState.cut)
            {
                // The jump-and-slash cut plays its own clip and returns early, skipping the
                // remaining sound and tutorial steps and the generic Play at the end.
                if (isJumpAndSlashState)
                {
                    GameManager.Instance.player.ActiveJumpAndSlashCollider(true);
                    m_animator.Play("jump_and_slash", 0, 0f);
                    SoundManager.Instance.PlaySound(SoundManager.Instance.jump_and_slash);
                    return;
                }
                else
                {
                    SoundManager.Instance.PlaySound(SoundManager.Instance.player_cut);
                }
            }
            else if (isJumpAndSlashState)
            {
                GameManager.Instance.player.ActiveJumpAndSlashCollider(false);
                isJumpAndSlashState = false;
                isAttackState = false;
            }

            if (newState == eState.sit_cut)
            {
                SoundManager.Instance.PlaySound(SoundManager.Instance.player_cut);
            }

            // The jump sound plays only while rising or level; with IgnoreFallAnimation a fall
            // maps to jump with negative VSpeed and stays silent.
            if (newState == eState.jump && m_platformCtrl.PlatformCharacterPhysics.VSpeed >= 0)
            {
                SoundManager.Instance.PlaySound(SoundManager.Instance.player_jump);
            }

            // Showing the tutorial on entering climb_idle and hiding it on leaving keeps the hint
            // visible only while hanging still.
            if (newState == eState.climb_idle)
            {
                SoundManager.Instance.PlaySound(SoundManager.Instance.player_jump);
                GameManager.Instance.GetUIManager.CheckToShowJumpTutorial();
            }
            else if (prevState == eState.climb_idle)
            {
                GameManager.Instance.GetUIManager.CheckToHideJumpTutorial();
            }

            m_animator.Play(newState.ToString(), 0, 0);
        }

        void Update()
        {
            if (m_state != m_nextState)
            {
                eState prevState = m_state;
                m_state = m_nextState;
                if (OnStateChanged != null)
                {
                    OnStateChanged(this, prevState, m_state);
                }
            }

            // Using the absolute scale lets the sign alone set the facing. With
            // IsSpriteFacingRight true, Left gives -x and Right gives +x; Left wins when both are
            // held, and climbing never flips.
            float spriteScaleX = Mathf.Abs(transform.localScale.x);
            if (m_platformCtrl.HasActionState(eControllerActions.Left))
            {
                if (!m_platformCtrl.IsClimbing)
                    transform.localScale = new Vector3(IsSpriteFacingRight ? -spriteScaleX : spriteScaleX, transform.localScale.y, transform.localScale.z);
            }
            else
            if (m_platformCtrl.HasActionState(eControllerActions.Right))
            {
                if (!m_platformCtrl.IsClimbing)
                    transform.localScale = new Vector3(IsSpriteFacingRight ? spriteScaleX : -spriteScaleX, transform.localScale.y, transform.localScale.z);
            }

            if (m_platformCtrl.IsClimbing)
            {
                // Moving on the wall needs both the vertical input check and a wall collider;
                // otherwise the climber idles in place.
                m_nextState = m_platformCtrl.HasActionState(eControllerActions.Up | eControllerActions.Down) && m_platformCtrl.CheckClimbingWallCollider() ? eState.climb : eState.climb_idle;
            }
            else if (m_platformCtrl.IsGrounded)
            {
                // A grounded jump-and-slash falls through to sit, run or idle, which ends it in
                // _OnStateChanged; any other grounded attack keeps its state and freezes
                // horizontal movement.
                if (!isAttackState || isJumpAndSlashState)
                {
                    if (m_platformCtrl.HasActionState(eControllerActions.Down) && !m_platformCtrl.HasActionState(eControllerActions.Right | eControllerActions.Left))
                    {
                        m_nextState = eState.sit;
                    }
                    else if (m_platformCtrl.HasActionState(eControllerActions.Right | eControllerActions.Left))
                    {
                        m_nextState = eState.run;
                    }
                    else
                    {
                        m_nextState = eState.idle;
                    }
                }
                else
                {
                    m_platformCtrl.CanMoveHorizontal = false;
                }
            }
            else if (!isAttackState || m_platformCtrl.IsForcingState)
            {
                if (m_platformCtrl.PlatformCharacterPhysics.VSpeed > 0)
                {
                    m_nextState = m_platformCtrl.IsForcingState ? eState.forcing : eState.jump;
                }
                else if (m_platformCtrl.PlatformCharacterPhysics.VSpeed < 0)
                {
                    m_nextState = m_platformCtrl.IsForcingState ? eState.forcing :
                                    IgnoreFallAnimation ? eState.jump : eState.fall;
                }
            }
        }

        private void SetPlayerAttackState(IMessage msg)
        {
            // An attack already running, or forcing, ignores further attack presses.
            if (isAttackState || m_state == eState.cut || m_state == eState.sit_cut || m_state == eState.shoot || m_state == eState.forcing)
            {
                return;
            }

            // While climbing or forcing no attack starts and the lock is not set.
            if (!m_platformCtrl.IsClimbing && !m_platformCtrl.IsForcingState)
            {
                isAttackState = true;
                if (m_platformCtrl.IsGrounded && m_platformCtrl.HasActionState(eControllerActions.Down))
                {
                    m_nextState = eState.sit_cut;
                }
                else if (m_platformCtrl.HasActionState(eControllerActions.Up))
                {
                    m_nextState = eState.shoot;
                }
                else
                {
                    // Jump-and-slash needs the committed state to be jump and the item manager's
                    // check to pass; otherwise a normal cut follows.
                    if (m_state == eState.jump && GameManager.Instance.itemManager.CheckToUseJumpAndSlashSkill() &&!isJumpAndSlashState)
                    {
                        isJumpAndSlashState = true;
                    }

                    m_nextState = eState.cut;
                }
            }
        }

        /// <summary>
        /// Same guards as SetPlayerAttackState, but the skill button yields shoot except when
        /// crouching on the ground, which yields sit_cut.
        /// </summary>
        private void OnPlayerPressButtonSkill(IMessage msg)
        {
            if (isAttackState || m_state == eState.cut || m_state == eState.sit_cut || m_state == eState.shoot || m_state == eState.forcing)
            {
                return;
            }

            if (!m_platformCtrl.IsClimbing && !m_platformCtrl.IsForcingState)
            {
                isAttackState = true;
                if (m_platformCtrl.IsGrounded && m_platformCtrl.HasActionState(eControllerActions.Down))
                {
                    m_nextState = eState.sit_cut;
                }
                else
                {
                    m_nextState = eState.shoot;
                }
            }
        }

        /// <summary>
        /// Releases the attack lock through a coroutine instead of immediately; the handle is kept
        /// in waitForEndAnimationCut.
        /// </summary>
        public void OnCutAnimationFinished()
        {
            waitForEndAnimationCut = WaitForEndAnimationCut();
            StartCoroutine(waitForEndAnimationCut);
        }

        IEnumerator WaitForEndAnimationCut()
        {
            // Clearing waits until the end of the current frame.
            yield return new WaitForEndOfFrame();

            isAttackState = false;
            m_platformCtrl.CanMoveHorizontal = true;
        }

        /// <summary>
        /// Sets both states to idle directly, so no OnStateChanged is raised and no clip or sound
        /// plays for this change.
        /// </summary>
        private void OnResetPlayerControllerActions (IMessage msg) {
            isAttackState = false;
            isJumpAndSlashState = false;
            m_state = eState.idle;
            m_nextState = eState.idle;
            m_platformCtrl.ResetControllerActions();
        }
    }
}
