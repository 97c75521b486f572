using UnityEngine;

/// <summary>
/// Hands out the promoted games set in the scene, one after another, so the two slots differ.
/// </summary>
public class XPromotionManager : MonoBehaviour
{
    [SerializeField] private XPDataInfo[] games;

    private int nextIndex;

    private static XPromotionManager _instance;

    public static XPromotionManager Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        // The last instance to wake becomes Instance.
        _instance = this;
    }

    /// <summary>
    /// Null when no game is set.
    /// </summary>
    public XPDataInfo GetGameDataToShow()
    {
        if (games == null || games.Length == 0)
        {
            return null;
        }

        // Cycles in order, e.g. with 3 games: 0, 1, 2, 0; the modulo also keeps the index in
        // range.
        XPDataInfo data = games[nextIndex % games.Length];
        nextIndex = (nextIndex + 1) % games.Length;
        return data;
    }
}
