/*
 * Drives the tap-to-play prompt. While it is enabled the back key is set to Home. A tap plays a
 * flash animation and sound once, and when that animation finishes it sends an unload message and
 * then a load message for LEVEL_SELECT.
 */
using UnityEngine;
using com.ootii.Messages;

public class TapToPlay : MonoBehaviour
{
    private Animator animator;
    private bool isFlashing;

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        // These null checks allow enabling or disabling when no GameManager instance exists.
        if (GameManager.Instance != null)
        {
            GameManager.Instance.SetBackKeyState = BackKeyState.Home;
        }
    }

    private void OnDisable()
    {
        if (GameManager.Instance != null)
        {
            GameManager.Instance.SetBackKeyState = BackKeyState.None;
        }
    }

    public void PlayFlashEffect()
    {
        // isFlashing blocks repeated taps until OnTapToPlayFinishAnimation clears it.
        if (isFlashing)
        {
            return;
        }

        isFlashing = true;
        animator.Play("tap_to_play",0,0);
        SoundManager.Instance.PlaySound(SoundManager.Instance.absorb_item);
    }

    public void OnTapToPlayFinishAnimation()
    {
        isFlashing = false;
        MessageDispatcher.SendMessage(EventID.SceneManager.OnUnLoadScene.ToString());
        MessageDispatcher.SendMessage(this, EventID.SceneManager.OnLoadScene.ToString(), SceneIndex.LEVEL_SELECT, 0);
    }

    public void PlayDefaultEffect()
    {
        animator.Play("tap_to_play_default_effect",0,0);
    }
}
