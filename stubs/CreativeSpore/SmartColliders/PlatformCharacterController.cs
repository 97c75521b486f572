// Stand-in for Smart Colliders (CreativeSpore.SmartColliders): a platform character on plain box physics (walk, jump, gravity, wall climbing, knockback).
using System;
using UnityEngine;

namespace CreativeSpore.SmartColliders
{
    public class PlatformCharacterController : MonoBehaviour
    {
        private const float GroundSkin = 0.05f;
        private const float WallSkin = 0.1f;

        public LayerMask GroundLayers;
        public LayerMask ClimbingLayers;
        public float WalkSpeed = 5f;
        public float JumpSpeed = 12f;
        public float Gravity = 30f;
        public float ClimbSpeed = 3f;

        private readonly PlatformCharacterPhysics m_physics = new PlatformCharacterPhysics();
        private eControllerActions m_actions;
        private bool m_jumpPending;
        private float m_wallSide;

        public bool CanMoveHorizontal { get; set; } = true;
        public bool IsGrounded { get; private set; }
        public bool IsClimbing { get; private set; }
        public bool IsForcingState { get; private set; }

        public PlatformCharacterPhysics PlatformCharacterPhysics
        {
            get { return m_physics; }
        }

        public void SetActionState(eControllerActions action, bool state)
        {
            if (state && (action & eControllerActions.Jump) != 0 && !HasActionState(eControllerActions.Jump))
            {
                m_jumpPending = true;
            }
            m_actions = state ? m_actions | action : m_actions & ~action;
        }

        public bool HasActionState(eControllerActions action)
        {
            return (m_actions & action) != 0;
        }

        public void ResetControllerActions()
        {
            m_actions = eControllerActions.None;
            m_jumpPending = false;
        }

        public void AddForce(Vector2 velocity)
        {
            m_physics.HSpeed = velocity.x;
            m_physics.VSpeed = velocity.y;
            IsForcingState = true;
            IsGrounded = false;
            IsClimbing = false;
        }

        public void RemoveForce(bool stopMotion)
        {
            IsForcingState = false;
            if (stopMotion)
            {
                m_physics.HSpeed = 0f;
            }
        }

        public bool CheckClimbingWallCollider()
        {
            return m_wallSide != 0f && Cast(transform.position, new Vector2(m_wallSide, 0f), HalfSize().x + WallSkin, ClimbingLayers);
        }

        private void Update()
        {
            float dt = Time.deltaTime;
            Vector2 half = HalfSize();
            Vector3 pos = transform.position;
            bool jump = m_jumpPending && HasActionState(eControllerActions.Jump);
            if (IsClimbing && (jump || !CheckClimbingWallCollider()))
            {
                IsClimbing = false;
            }
            else if (jump && IsGrounded)
            {
                IsGrounded = false;
            }
            else
            {
                jump = false;
            }
            if (jump)
            {
                m_physics.VSpeed = JumpSpeed;
                m_jumpPending = false;
            }

            float dx = 0f;
            if (!IsClimbing)
            {
                dx = IsForcingState ? m_physics.HSpeed * dt : CanMoveHorizontal ? Axis(eControllerActions.Right, eControllerActions.Left) * WalkSpeed * dt : 0f;
            }
            if (dx != 0f)
            {
                float side = Math.Sign(dx);
                RaycastHit2D wall = Cast(pos, new Vector2(side, 0f), half.x + Math.Abs(dx), GroundLayers | ClimbingLayers);
                if (wall)
                {
                    dx = side * Math.Clamp((wall.point.x - pos.x) * side - half.x, 0f, Math.Abs(dx));
                }
                pos.x += dx;
            }

            float dy;
            if (IsClimbing)
            {
                m_physics.VSpeed = 0f;
                dy = Axis(eControllerActions.Up, eControllerActions.Down) * ClimbSpeed * dt;
            }
            else
            {
                if (!IsGrounded)
                {
                    m_physics.VSpeed -= Gravity * dt;
                }
                dy = m_physics.VSpeed * dt;
            }
            IsGrounded = false;
            RaycastHit2D ground = dy <= 0f ? Cast(pos, Vector2.down, half.y + GroundSkin - dy, GroundLayers) : default(RaycastHit2D);
            if (ground)
            {
                pos.y = ground.point.y + half.y;
                m_physics.VSpeed = 0f;
                IsGrounded = true;
                IsClimbing = false;
            }
            else
            {
                pos.y += dy;
            }

            float held = Axis(eControllerActions.Right, eControllerActions.Left);
            if (!IsGrounded && !IsClimbing && held != 0f && m_physics.VSpeed <= 0f && SmartColliderUtil.enableClimbingOrStickingWall
                && Cast(pos, new Vector2(held, 0f), half.x + WallSkin, ClimbingLayers))
            {
                IsClimbing = true;
                m_wallSide = held;
                m_physics.VSpeed = 0f;
            }
            transform.position = pos;
        }

        private float Axis(eControllerActions positive, eControllerActions negative)
        {
            return (HasActionState(positive) ? 1f : 0f) - (HasActionState(negative) ? 1f : 0f);
        }

        private Vector2 HalfSize()
        {
            Vector2 size = GetComponent<BoxCollider2D>().size;
            Vector3 scale = transform.localScale;
            return new Vector2(size.x * Mathf.Abs(scale.x), size.y * Mathf.Abs(scale.y)) * 0.5f;
        }

        // Nearest non-trigger collider of the mask along the ray.
        private RaycastHit2D Cast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = Physics2D.Raycast(origin, direction, distance, layerMask);
            while (hit && hit.collider.isTrigger)
            {
                float step = hit.distance + 0.001f;
                if (step >= distance)
                {
                    return default(RaycastHit2D);
                }
                origin += direction * step;
                distance -= step;
                hit = Physics2D.Raycast(origin, direction, distance, layerMask);
            }
            return hit;
        }
    }
}
