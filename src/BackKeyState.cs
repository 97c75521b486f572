/// <summary>
/// The screen the back key acts on; GameManager.Update reads it.
/// </summary>
public enum BackKeyState
{
    None,
    Home,
    GameScene,
    PauseDialog,
    SelectLevel,
    Shop,
    ExitDialog,
    ContinueLevel,
    WatchingVideo
}
