/*
 * Plays looping background music through the AudioSource on this GameObject and keeps a music
 * on/off choice in PlayerPrefs under "enable_music", which defaults to on; Instance returns the
 * last MusicManager to wake.
 */
using UnityEngine;
using ValneRix.Tools;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour {

    public AudioClip background_music;
	public AudioClip boss_music;
	private AudioSource audioSource;

    [SerializeField]
    private Button buttonMusic;

    [SerializeField]
    private Sprite spriteMusicOff;

    [SerializeField]
    private Sprite spriteMusicOn;

    private bool isMusicOn;

    private const string ENABLE_MUSIC = "enable_music";

private MusicManager() { }

    private static MusicManager instance;

	void Awake ()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
        // A missing key reads as 1, so music is on at first launch.
        isMusicOn = PlayerPrefs.GetInt(ENABLE_MUSIC, 1) == 1;
        buttonMusic.image.sprite = isMusicOn ? spriteMusicOn : spriteMusicOff;
    }

    public void PlayMusic(AudioClip musicClip)
    {
        // While music is off, the call is ignored and the current clip is left as is.
        if (!isMusicOn)
            return;
        
        audioSource.loop = true;
        audioSource.clip = musicClip;
		audioSource.Play ();
	}

    public void SetVolume(float volume)
    {
		audioSource.volume = volume;
	}

    public void StopMusic()
    {
        audioSource.Stop();
    }

    public void PressButtonMusic()
    {
        isMusicOn = !isMusicOn;
        buttonMusic.image.sprite = isMusicOn ? spriteMusicOn : spriteMusicOff;
        PlayerPrefs.SetInt(ENABLE_MUSIC, isMusicOn ? 1 : 0);
        // Toggling only changes volume, so a playing clip keeps running silently, and turning
        // music on restores volume 1 rather than the map's volume.
        if (isMusicOn)
        {
            audioSource.volume = 1;
        }
        else
        {
            audioSource.volume = 0;
        }

        SoundManager.Instance.PlaySound(SoundManager.Instance.click_button);
        if(!isMusicOn)
        {
            Firebase.Analytics.FirebaseAnalytics.LogEvent(FirebaseEvenID.click_button_music_off.ToString());
        }
    }

    public static MusicManager Instance
    {
        get
        {
            return instance;
        }
    }
}
