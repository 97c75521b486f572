/// <summary>
/// Scenes in play order; SceneManager indexes mapScenes by the value, HOME and LEVEL_SELECT
/// included, so members must not be reordered.
/// </summary>
public enum SceneIndex
{
    HOME,
    LEVEL_SELECT,
    STAGE_1_1,
    STAGE_2_1_1,
    STAGE_2_1_2,
    STAGE_2_1_3,
    STAGE_2_2_1,
    STAGE_2_2_2,
    STAGE_2_2_3,
    STAGE_3_1,
    /// <summary>
    /// mapScenes needs an entry for every member, the fake stages included.
    /// </summary>
    STAGE_1_1_FAKE,
    STAGE_2_1_1_FAKE,
    STAGE_2_1_2_FAKE,
    STAGE_2_1_3_FAKE,
    STAGE_2_2_1_FAKE,
    STAGE_2_2_2_FAKE,
    STAGE_2_2_3_FAKE,
    STAGE_3_1_FAKE
}
