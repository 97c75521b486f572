/// <summary>
/// Analytics event names; the name of each member is what gets logged.
/// </summary>
public enum FirebaseEvenID
{
    /// <summary>
    /// Logged by member name, so renaming a member changes the reported event.
    /// </summary>
    tap_to_play,
    click_button_pause,
    click_button_resume,
    click_button_shop,
    click_button_back_from_shop,
    click_button_home_from_pause,
    click_button_home_from_gameover,
    click_button_gameover_replay,
    click_button_exit_yes,
    click_button_exit_no,
    click_button_close_rate,
    click_button_rate,
    click_button_music_off,
    click_button_sound_off,
    gameplay_level_start,
    gameplay_level_pass,
    gameplay_level_fail,
    buy_removed_ads,
    buy_unlimited_energy,
    video_rewarded_success,
    video_rewarded_skip
}
