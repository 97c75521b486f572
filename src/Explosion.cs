using UnityEngine;

/// <summary>
/// This script used to handle explosion effect
/// </summary>
public class Explosion : MonoBehaviour
{
    #region Public functions

    /// <summary>
    /// This will be called when we want to disable it - using in animation
    /// </summary>
    public void OnDisableEffect()
    {
        // Deactivated rather than destroyed so a pool can hand the object out again.
        gameObject.SetActive(false);
    }

    #endregion
}
