/*
 * Holds one level's settings, such as music, player start, stage name, timer and unlock index, and
 * exposes them through read-only properties. The world size is derived from the tilemap's grid
 * size and cell size. Awake caches the item spawn points under the spawn root and subscribes to
 * the fade-in-completed message. When that message arrives, an active map with a boss starts the
 * boss. Disabling the map hides its boss, and each enable turns every cached spawn point back on.
 */
using UnityEngine;
using CreativeSpore.SuperTilemapEditor;
using com.ootii.Messages;

public class Map : MonoBehaviour {
    [SerializeField] AudioClip bgMusic;
    [SerializeField] float musicVolume;
    [SerializeField] bool playerFaceLeft;
    [SerializeField] int autoClimbing;
    [SerializeField] Tilemap tilemap;
    [SerializeField] string stageName;
    [SerializeField] int mapUnlockIndex;
    [SerializeField] bool needFadeIn;
    [SerializeField] Vector3 initPlayerPosition;
    [SerializeField] GameObject itemSpawnPoint;
    /// <summary>
    /// Filled only in Awake, and only when a spawn root is assigned; OnEnable uses the same null
    /// check before reading it.
    /// </summary>
    ItemSpawnPoint[] itemSpawnPoints;
    [SerializeField] Boss boss;
    [SerializeField] int timer;

    public AudioClip BgMusic
    {
        get
        {
            return bgMusic;
        }
    }

    public float MusicVolume
    {
        get
        {
            return musicVolume;
        }
    }

    public bool PlayerFaceLeft
    {
        get
        {
            return playerFaceLeft;
        }
    }

    public int AutoClimbing
    {
        get
        {
            return autoClimbing;
        }
    }

    public Tilemap TilemapScene
    {
        get
        {
            return tilemap;
        }
    }

    public string StageName
    {
        get
        {
            return stageName;
        }
    }

    public int MapUnlockIndex
    {
        get
        {
            return mapUnlockIndex;
        }
    }

    public bool NeedFadeIn
    {
        get
        {
            return needFadeIn;
        }
    }

    public Vector3 InitPlayerPosition
    {
        get
        {
            return initPlayerPosition;
        }
    }

    public int Timer {
        get
        {
            return timer;
        }
    }

    /// <summary>
    /// World width is cell count times cell width; for example, 40 cells of 0.5 units give 20.
    /// </summary>
    public float BoundX
    {
        get
        {
            return tilemap.GridWidth * tilemap.CellSize.x;
        }
    }

    public float BoundY
    {
        get
        {
            return tilemap.GridHeight * tilemap.CellSize.y;
        }
    }

    public bool IsMapBoss ()
    {
        return boss != null;
    }

    void Awake()
    {
        if(itemSpawnPoint != null)
        {
            itemSpawnPoints = itemSpawnPoint.GetComponentsInChildren<ItemSpawnPoint>();
        }

        // The listener is registered once in Awake, so later disables and enables of the map still
        // receive the message.
        MessageDispatcher.AddListener(EventID.SceneManager.OnFadeInMapSceneCompleted.ToString(), OnFadeInMapSceneCompleted, true);
    }

    void OnFadeInMapSceneCompleted (IMessage msg)
    {
        // Every listening map gets the message, so the active check keeps a boss on an inactive
        // map from starting.
        if(boss == null || !gameObject.activeInHierarchy)
        {
            return;
        }

        boss.GetStarted();
    }

    private void OnDisable()
    {
        if(boss == null)
        {
            return;
        }

        // The boss object is turned off with the map, so it does not stay active in the scene
        // while its map is hidden.
        boss.gameObject.SetActive(false);
    }

    void OnEnable ()
    {
        if (itemSpawnPoint == null)
        {
            return;
        }

        // Awake runs before the first OnEnable, so the array is ready here whenever the root is
        // set; each enable reactivates all spawn points, whatever state they were left in.
        for (int i = 0; i < itemSpawnPoints.Length; i++)
        {
            itemSpawnPoints[i].gameObject.SetActive(true);
        }
    }
}
