/*
 * Switches the game between the home screen, level select and map stages when OnLoadScene and
 * OnUnLoadScene messages arrive, toggling UI roots, map objects and the home camera through
 * GameManager. The SceneIndex carried by a load message is stored and later decides which unload
 * branch runs. An unload message must therefore follow its matching load, before the next load
 * replaces the stored index. Map progress is one integer in PlayerPrefs that only grows; level
 * select enables buttons up to and including that index. Replay maps later sub-stages back to the
 * first sub-stage of their group.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;
using CreativeSpore.SuperTilemapEditor;
using ValneRix.Tools;

public class SceneManager : MonoBehaviour {

    /// <summary>
    /// PlayerPrefs key for the highest unlocked map index, shared by SetUnlockMap and
    /// GetCurrentUnlockMapIndex.
    /// </summary>
    public const string CURRENT_UNLOCK_MAP = "unlock_map";
    public Map CurrentMap
    {
        get
        {
            return currentMap;
        }
    }

    public SceneIndex CurrentSceneIndex
    {
        get
        {
            return sceneIndex;
        }
    }

    // current map scene index
    private SceneIndex sceneIndex = SceneIndex.HOME;

    /// <summary>
    /// Two alternative button sets. LoadLeveSelectScene shows one and hides every button of the
    /// other, depending on NeedFakeStatus().
    /// </summary>
    [SerializeField]
    private Button[] btnMaps = null;

    [SerializeField]
    private Button[] btnMapsFake = null;

    public GameObject homeSceneUI = null;
    public GameObject mapSceneUI = null;
    public GameObject levelSelectSceneUI = null;

    /// <summary>
    /// Indexed directly by (int)sceneIndex. For example, a SceneIndex whose integer value is 5
    /// activates mapScenes[5], so the array order must line up with the SceneIndex values used for
    /// maps.
    /// </summary>
    public Map[] mapScenes;
    private TilemapGroup[] tileMapGroups;

    private Map currentMap;

    /// <summary>
    /// Listeners are added in Awake and never removed in this class.
    /// </summary>
    void Awake()
    {
        MessageDispatcher.AddListener(EventID.SceneManager.OnLoadScene.ToString(), OnLoadScene,true);
        MessageDispatcher.AddListener(EventID.SceneManager.OnUnLoadScene.ToString(), OnUnLoadScene,true);
    }

    void OnLoadScene(IMessage msg)
    {
        // msg.Data must hold a boxed SceneIndex, or the unboxing cast throws InvalidCastException.
        // Any value other than HOME or LEVEL_SELECT is treated as a map and indexes mapScenes.
        sceneIndex = (SceneIndex)msg.Data;
        if(sceneIndex == SceneIndex.HOME)
        {
            LoadHomeScene();
        }else if(sceneIndex == SceneIndex.LEVEL_SELECT)
        {
            LoadLeveSelectScene();
        }else
        {
            LoadMapScene();
        }
    }

    void OnUnLoadScene(IMessage msg)
    {
        // This branches on the index stored by the last load, not on the message's data, so it
        // tears down whatever was loaded last.
        if (sceneIndex == SceneIndex.HOME)
        {
            UnLoadHomeScene();
        }else if(sceneIndex == SceneIndex.LEVEL_SELECT)
        {
            UnloadLevelSelectScene();
        }else
        {
            UnLoadMapScene();
        }
    }

    #region LoadMap
    void LoadMapScene()
    {        
        mapSceneUI.SetActive(true);
        mapScenes[(int)sceneIndex].gameObject.SetActive(true);
        // currentMap is set only here and is not cleared on unload, so CurrentMap still returns
        // the last map after leaving it.
        currentMap = mapScenes[(int)sceneIndex];
        GameManager.Instance.OnLoadMapScene(mapScenes[(int)sceneIndex]);
    }

    void UnLoadMapScene()
    {
        mapSceneUI.SetActive(false);
        mapScenes[(int)sceneIndex].gameObject.SetActive(false);
        GameManager.Instance.OnUnloadMapScene();
    }
    #endregion

    #region Home
    void LoadHomeScene()
    {
        // Returning home stops music before the home camera and UI are shown.
        MusicManager.Instance.StopMusic();
        GameManager.Instance.ActiveHomeSceneCamera(true);
        homeSceneUI.SetActive(true);
    }

    void UnLoadHomeScene()
    {
        GameManager.Instance.ActiveHomeSceneCamera(false);
        homeSceneUI.SetActive(false);
    }
    #endregion

    #region Select Level
    void LoadLeveSelectScene()
    {
        GameManager.Instance.ActiveHomeSceneCamera(true);
        GameManager.Instance.SetBackKeyState = BackKeyState.SelectLevel;

        // The status is read once per load, so the visible button set reflects NeedFakeStatus() at
        // the moment level select opens.
        if (FirebaseManager.Instance.NeedFakeStatus())
        {
            for (int i = 0; i < btnMapsFake.Length; i++)
            {
                btnMapsFake[i].gameObject.SetActive(true);
                // Each button up to and including the stored unlock index is tinted and clickable;
                // later ones switch to sprite swap and are disabled. With a stored index of 2,
                // buttons 0, 1 and 2 are enabled and 3 onward are locked.
                if (i <= GetCurrentUnlockMapIndex())
                {
                    btnMapsFake[i].transition = Selectable.Transition.ColorTint;
                    btnMapsFake[i].interactable = true;
                }
                else
                {
                    btnMapsFake[i].transition = Selectable.Transition.SpriteSwap;
                    btnMapsFake[i].interactable = false;
                }
            }

            for (int i = 0; i < btnMaps.Length; i++)
            {
                btnMaps[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < btnMaps.Length; i++)
            {
                btnMaps[i].gameObject.SetActive(true);
                if (i <= GetCurrentUnlockMapIndex())
                {
                    btnMaps[i].transition = Selectable.Transition.ColorTint;
                    btnMaps[i].interactable = true;
                }
                else
                {
                    btnMaps[i].transition = Selectable.Transition.SpriteSwap;
                    btnMaps[i].interactable = false;
                }
            }

            for (int i = 0; i < btnMapsFake.Length; i++)
            {
                btnMapsFake[i].gameObject.SetActive(false);
            }
        }

        // The level-select root is shown only after the buttons are configured, whichever set is
        // in use.
        levelSelectSceneUI.SetActive(true);
    }

    void UnloadLevelSelectScene()
    {
        GameManager.Instance.ActiveHomeSceneCamera(false);
        levelSelectSceneUI.SetActive(false);
        // Clearing the back-key state undoes the SelectLevel state set on load.
        GameManager.Instance.SetBackKeyState = BackKeyState.None;
    }
    #endregion

    #region Replay
    /// <summary>
    /// Sub-stages 2 and 3 of groups 2_1 and 2_2, plain or FAKE, replay from sub-stage 1 of the same
    /// group and the same variant; for example, STAGE_2_2_3_FAKE gives STAGE_2_2_1_FAKE. Every
    /// other index replays itself.
    /// </summary>
    public SceneIndex GetReplaySceneIndex()
    {
        if (CurrentSceneIndex == SceneIndex.STAGE_2_1_2 || CurrentSceneIndex == SceneIndex.STAGE_2_1_3)
        {
            return SceneIndex.STAGE_2_1_1;
        }
        else if (CurrentSceneIndex == SceneIndex.STAGE_2_2_2 || CurrentSceneIndex == SceneIndex.STAGE_2_2_3)
        {
            return SceneIndex.STAGE_2_2_1;
        }
        else if (CurrentSceneIndex == SceneIndex.STAGE_2_1_2_FAKE || CurrentSceneIndex == SceneIndex.STAGE_2_1_3_FAKE)
        {
            return SceneIndex.STAGE_2_1_1_FAKE;
        }
        else if (CurrentSceneIndex == SceneIndex.STAGE_2_2_2_FAKE || CurrentSceneIndex == SceneIndex.STAGE_2_2_3_FAKE)
        {
            return SceneIndex.STAGE_2_2_1_FAKE;
        }
        else
        {
            return CurrentSceneIndex;
        }
    }
    #endregion

    /// <summary>
    /// The stored index only rises. With 3 stored, SetUnlockMap(2) changes nothing and
    /// SetUnlockMap(4) stores 4.
    /// </summary>
    public void SetUnlockMap(int index)
    {
        if (index > GetCurrentUnlockMapIndex())
        {
            PlayerPrefs.SetInt(CURRENT_UNLOCK_MAP, index);
        }
    }

    public int GetCurrentUnlockMapIndex()
    {
        // The default of 0 means that, with nothing saved, only the first map button is unlocked.
        return PlayerPrefs.GetInt(CURRENT_UNLOCK_MAP, 0);
    }
}
