/*
 * Plays one-shot sound effects through the AudioSource on the same GameObject. It also keeps a
 * sound on/off setting that persists in PlayerPrefs and sets the toggle button's sprite. Clips are
 * assigned in the Inspector, and callers pass them to PlaySound through the static Instance that
 * Awake sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{

    #region Sound Clips
    public AudioClip absorb_item;

    public AudioClip big_gun_soldier_shoot;

    public AudioClip boss_damage;

    public AudioClip boss_die;

    public AudioClip countdown_10s;

    public AudioClip countdown_item;

    public AudioClip countdown_time;

    public AudioClip enemy_die;

    public AudioClip fire_skill;

    public AudioClip gun_soldier_shoot;

    public AudioClip jump_and_slash;

    public AudioClip pause;

    public AudioClip player_cut;

    public AudioClip player_damage;

    public AudioClip player_jump;

    public AudioClip return_throw_star;

    public AudioClip throw_star;

    public AudioClip start_game;

    public AudioClip boss_3_attack;

    public AudioClip click_button;
    #endregion

    #region Audio Source
    /// <summary>
    /// Fetched with GetComponent in Awake, so the GameObject needs an AudioSource, or PlaySound and
    /// the volume methods will fail.
    /// </summary>
    private AudioSource audioSource;
    #endregion

    [SerializeField]
    private Button buttonSound = null;

    // Sound
    [SerializeField]
    private Sprite imageSoundOff = null;
    [SerializeField]
    private Sprite imageSoundOn = null;

    private bool isSoundOn;
    private const string ENABLE_SOUND = "enable_sound";

    private SoundManager()
    {
    }

    private void Awake()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
        // A default of 1 means sound starts on when no preference has been saved.
        isSoundOn = PlayerPrefs.GetInt(ENABLE_SOUND, 1) == 1;
        buttonSound.image.sprite = isSoundOn ? imageSoundOn : imageSoundOff;
    }

    public void PlaySound(AudioClip soundClip)
    {
        // While sound is off, requested clips are dropped rather than queued; the volume setting
        // is separate from this switch.
        if (isSoundOn)
        {
            audioSource.PlayOneShot(soundClip);
        }
    }

    /// <summary>
    /// This changes the source's volume, which scales the one-shot clips played through it,
    /// independent of the on/off toggle.
    /// </summary>
    public void SetVolume(float volume)
    {
        audioSource.volume = volume;
    }

    public float GetVolume()
    {
        return audioSource.volume;
    }

    public void PressButtonSound()
    {
        // The order is: flip the flag, update the sprite, then save. The click sound below plays
        // only when turning sound on, because PlaySound checks the new value.
        isSoundOn = !isSoundOn;
        buttonSound.image.sprite = isSoundOn ? imageSoundOn : imageSoundOff;
        PlayerPrefs.SetInt(ENABLE_SOUND, isSoundOn ? 1 : 0);

        if (isSoundOn)
        {
            Instance.PlaySound(Instance.click_button);
        }

        // Only switching sound off is logged to analytics.
        if(!isSoundOn)
        {
            Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_sound_off.ToString());
        }
    }

    private static SoundManager instance;
    public static SoundManager Instance
    {
        get
        {
            return instance;
        }
    }
}
