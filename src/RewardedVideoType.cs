/// <summary>
/// What a rewarded video gives; the buttons pass the value as an int through EnumAction.
/// </summary>
public enum RewardedVideoType
{
    /// <summary>
    /// Buttons pass the int, so reorder members only together with the buttons.
    /// </summary>
    RestartLevel,
    Health_Recover,
    Fire_Shield,
    Jump_And_Slash,
    Boomerang_Star,
    Fire_Wheel,
    Star,
    Watch_Recover_Health_Video_Ads
}
