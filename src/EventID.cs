using UnityEngine;

/// <summary>
/// Manage all events which will be used in the game
/// </summary>
public class EventID : MonoBehaviour
{
    /// <summary>
    /// The list of events handling in GameManager
    /// </summary>
    public enum GameManager
    {
        /// <summary>
        /// Each enum starts at 0, so values in different enums overlap. An event has to be read
        /// together with its enum type.
        /// </summary>
        OnStartLevel,
        OnReplayGame,
        OnContinueLevel,
        OnPauseGame
    }
    
    /// <summary>
    /// The list of events handling in Player
    /// </summary>
    public enum Player
    {
        /// <summary>
        /// Inserting or reordering members changes the numeric values of the members after them.
        /// </summary>
        OnSetPlayerAttackState,
        OnResetControllerActions,
        OnPlayerDamaged,
        OnPlayerGrounded,
        OnPlayerUseSkill
    }
    
    /// <summary>
    /// The list of events handling in SceneManager
    /// </summary>
    public enum SceneManager
    {
        OnLoadScene,
        OnUnLoadScene,
        OnFadeInMapSceneCompleted
    }

    /// <summary>
    /// The list of events handling in ResetType
    /// </summary>
    public enum ResetType
    {
        /// <summary>
        /// One-member group. Its value is 0.
        /// </summary>
        OnResetObjectsWhenUnloadScene
    }

    /// <summary>
    /// The list of events handling in UIButtonManager
    /// </summary>
    public enum UIButtonManager
    {
        /// <summary>
        /// Button press and click events in declaration order from 0.
        /// </summary>
        OnPressButtonPause,
        OnPressButtonLeft,
        OnPressButtonRight,
        OnPressButtonUp,
        OnPressButtonDown,
        OnPressButtonJump,
        OnClickButtonSkill,
        OnCheckToShowButtonSkill
    }

    /// <summary>
    /// The list of events handling in UIManager
    /// </summary>
    public enum UIManager
    {
        /// <summary>
        /// UI refresh events, numbered from 0.
        /// </summary>
        OnPlayerHpChanged,
        OnBossHpChanged,
        OnGameUITextChanged,
        OnChangeSpriteByFake
    }

    /// <summary>
    /// The list of events handling in Item
    /// </summary>
    public enum Item
    {
        /// <summary>
        /// Item events, numbered from 0.
        /// </summary>
        OnSpawnItem,
        OnAbsorbItem,
        OnRemoveSkillItem,
        OnFreezeTime
    }
}
