/*
 * Turns on-screen button messages into action states on the sibling PlatformCharacterController.
 * Awake subscribes one handler per button, and each handler casts the message data to a bool
 * meaning pressed or released and forwards it. The Up and Down handlers share the waitForDown
 * flag, so a held Down is suspended while Up is pressed and restored when Up is released.
 */
using UnityEngine;
using com.ootii.Messages;

namespace CreativeSpore.SmartColliders
{
	[RequireComponent (typeof(PlatformCharacterController))]
	public class CharacterInputManager : MonoBehaviour
	{
		private PlatformCharacterController m_platformCtrl;

		private void Awake () {
			MessageDispatcher.AddListener (EventID.UIButtonManager.OnPressButtonLeft.ToString(), MoveLeft);
			MessageDispatcher.AddListener (EventID.UIButtonManager.OnPressButtonRight.ToString(), MoveRight);
			MessageDispatcher.AddListener (EventID.UIButtonManager.OnPressButtonUp.ToString(), MoveUp);
			MessageDispatcher.AddListener (EventID.UIButtonManager.OnPressButtonDown.ToString(), MoveDown);
			MessageDispatcher.AddListener (EventID.UIButtonManager.OnPressButtonJump.ToString(), Jump);
		}

		// Use this for initialization
		void Start ()
		{
			m_platformCtrl = GetComponent<PlatformCharacterController> ();
		}

		void MoveLeft (IMessage msg) {
			bool state = (bool)msg.Data;
			m_platformCtrl.SetActionState (eControllerActions.Left, state);
		}

		void MoveRight (IMessage msg) {
			bool state = (bool)msg.Data;
			m_platformCtrl.SetActionState (eControllerActions.Right, state);
		}

		/// <summary>
		/// True while Down is held but suspended by a pressed Up; MoveUp restores Down on Up
		/// release only if this is still set.
		/// </summary>
		bool waitForDown = false;

		void MoveUp (IMessage msg) {
			bool state = (bool)msg.Data;

			m_platformCtrl.SetActionState (eControllerActions.Up, state);

			if (state) {
				//disable down if he is performing down && up action at the same time because would prevent the character to jump
				if (m_platformCtrl.HasActionState (eControllerActions.Down)) {
					waitForDown = true;
					m_platformCtrl.SetActionState (eControllerActions.Down, false);
				}
			} else if (waitForDown) {
				waitForDown = false;
				m_platformCtrl.SetActionState (eControllerActions.Down, true);
			}
		}

		void MoveDown (IMessage msg) {
			bool state = (bool)msg.Data;

			m_platformCtrl.SetActionState (eControllerActions.Down, state);
			// Releasing Down cancels the pending restore: press Down, press Up, release Down,
			// release Up leaves Down off.
			if (!state)
				waitForDown = false;
		}

		void Jump (IMessage msg) {
			bool state = (bool)msg.Data;
			m_platformCtrl.SetActionState (eControllerActions.Jump, state);
		}
	}
}
