/*
 * Holds pairs of object pools assigned in the Unity Inspector, one pair per enemy type and one per
 * thrown weapon, bullet or item holder, and gives callers one member of each pair. Every public
 * pool property calls FirebaseManager.Instance.NeedFakeStatus() on each read and returns the
 * Fake-named pool when it is true, otherwise the plain one. Because that check reruns on every
 * read, a caller that keeps a pool reference across a status change can end up holding the other
 * pool. Callers reach the manager through the static Instance, which Awake sets.
 */
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    /// <summary>
    /// Each plain pool has a Fake-named twin, and both must be assigned in the Inspector. A field
    /// left unassigned stays null, and the matching property then returns null whenever the status
    /// selects that side.
    /// </summary>
    [SerializeField]
    private ObjectPooler baseballManPool = null;
    [SerializeField]
    private ObjectPooler baseballManFakePool = null;

    [SerializeField]
    private ObjectPooler martialGuyPool = null;
    [SerializeField]
    private ObjectPooler martialGuyFakePool = null;

    [SerializeField]
    private ObjectPooler dogPool = null;
    [SerializeField]
    private ObjectPooler dogFakePool = null;

    [SerializeField]
    private ObjectPooler dartManPool = null;
    [SerializeField]
    private ObjectPooler dartManFakePool = null;

    [SerializeField]
    private ObjectPooler boxingManPool = null;
    [SerializeField]
    private ObjectPooler boxingManFakePool = null;

    [SerializeField]
    private ObjectPooler batPool = null;
    [SerializeField]
    private ObjectPooler batFakePool = null;

    [SerializeField]
    private ObjectPooler pastorPool = null;
    [SerializeField]
    private ObjectPooler pastorFakePool = null;

    [SerializeField]
    private ObjectPooler gunSoldierPool = null;
    [SerializeField]
    private ObjectPooler gunSoldierFakePool = null;

    [SerializeField]
    private ObjectPooler jumpingGuyPool = null;
    [SerializeField]
    private ObjectPooler jumpingGuyFakePool = null;

    [SerializeField]
    private ObjectPooler lionPool = null;
    [SerializeField]
    private ObjectPooler lionFakePool = null;

    [SerializeField]
    private ObjectPooler birdPool = null;
    [SerializeField]
    private ObjectPooler birdFakePool = null;

    [SerializeField]
    private ObjectPooler bigGunSoldierPool = null;
    [SerializeField]
    private ObjectPooler bigGunSoldierFakePool = null;

    // THROWN WEAPON

    [SerializeField]
    private ObjectPooler explosionPool = null;
    /// <summary>
    /// explosionPoolFake puts the Fake suffix after the word Pool, unlike the other twins. It still
    /// plays the same role: ExplosionPool returns it when the status check is true.
    /// </summary>
    [SerializeField]
    private ObjectPooler explosionPoolFake = null;

    [SerializeField]
    private ObjectPooler dartPool = null;
    [SerializeField]
    private ObjectPooler dartFakePool = null;

    [SerializeField]
    private ObjectPooler throwingStarPool = null;
    [SerializeField]
    private ObjectPooler throwingStarFakePool = null;

    [SerializeField]
    private ObjectPooler returnThrowingStarPool = null;
    [SerializeField]
    private ObjectPooler returnThrowingStarFakePool = null;

    [SerializeField]
    private ObjectPooler fireWheelPool = null;
    [SerializeField]
    private ObjectPooler fireWheelFakePool = null;

    [SerializeField]
    private ObjectPooler pastorSwordPool = null;
    [SerializeField]
    private ObjectPooler pastorSwordFakePool = null;

    [SerializeField]
    private ObjectPooler gunSoldierBulletPool = null;
    [SerializeField]
    private ObjectPooler gunSoldierBulletFakePool = null;

    [SerializeField]
    private ObjectPooler bigGunSoliderBulletPool =  null;
    [SerializeField]
    private ObjectPooler bigGunSoliderBulletFakePool = null;

    /// <summary>
    /// boss3Bullet has no Pool suffix but is the plain side that Boss3BulletPool returns when
    /// NeedFakeStatus() is false.
    /// </summary>
    [SerializeField]
    private ObjectPooler boss3Bullet = null;
    [SerializeField]
    private ObjectPooler boss3BulletFakePool = null;

    [SerializeField]
    private ObjectPooler itemHolderPool = null;
    [SerializeField]
    private ObjectPooler itemHolderFakePool = null;
    /// <summary>
    /// itemPool is public and has no Fake twin or property, so callers read it directly and the
    /// status check never applies to it, unlike ItemHolderPool.
    /// </summary>
    public ObjectPooler itemPool = null;

    /// <summary>
    /// All of these getters follow one pattern and share one precondition: FirebaseManager.Instance
    /// must already exist, since each getter dereferences it before choosing a pool.
    /// </summary>
    public ObjectPooler BaseballManPool
    {
        get
        {
            // If NeedFakeStatus() returns true, this yields baseballManFakePool; if it returns
            // false, it yields baseballManPool. The answer is recomputed on every access rather
            // than cached.
            return FirebaseManager.Instance.NeedFakeStatus() ? baseballManFakePool : baseballManPool;
        }
    }

    public ObjectPooler MartialGuyPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? martialGuyFakePool : martialGuyPool;
        }
    }

    public ObjectPooler DogPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? dogFakePool : dogPool;
        }
    }

    public ObjectPooler DartManPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? dartManFakePool : dartManPool;
        }
    }

    public ObjectPooler BoxingManPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? boxingManFakePool : boxingManPool;
        }
    }

    public ObjectPooler BatPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? batFakePool : batPool;
        }
    }

    public ObjectPooler PastorPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? pastorFakePool : pastorPool;
        }
    }

    public ObjectPooler GunSoldierPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? gunSoldierFakePool : gunSoldierPool;
        }
    }

    public ObjectPooler JumpingGuyPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? jumpingGuyFakePool : jumpingGuyPool;
        }
    }

    public ObjectPooler LionPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? lionFakePool : lionPool;
        }
    }

    public ObjectPooler BirdPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? birdFakePool : birdPool;
        }
    }

    public ObjectPooler BigGunSoldierPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? bigGunSoldierFakePool : bigGunSoldierPool;
        }
    }

    public ObjectPooler ExplosionPool
    {
        get
        {
            // The ternary here picks between explosionPoolFake and explosionPool, matching the
            // field names as they stand.
            return FirebaseManager.Instance.NeedFakeStatus() ? explosionPoolFake : explosionPool;
        }
    }

    public ObjectPooler DartPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? dartFakePool : dartPool;
        }
    }

    public ObjectPooler ThrowingStarPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? throwingStarFakePool : throwingStarPool;
        }
    }

    public ObjectPooler ReturnThrowingStarPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? returnThrowingStarFakePool : returnThrowingStarPool;
        }
    }

    public ObjectPooler FireWheelPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? fireWheelFakePool : fireWheelPool;
        }
    }

    public ObjectPooler PastorSwordPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? pastorSwordFakePool : pastorSwordPool;
        }
    }

    public ObjectPooler GunSoldierBulletPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? gunSoldierBulletFakePool : gunSoldierBulletPool;
        }
    }

    public ObjectPooler BigGunSoliderBulletPool
    {
        get
        {
            return FirebaseManager.Instance.NeedFakeStatus() ? bigGunSoliderBulletFakePool : bigGunSoliderBulletPool;
        }
    }

    public ObjectPooler Boss3BulletPool
    {
        get
        {
            // This returns boss3Bullet as the plain pool, so renaming that field means updating
            // this getter too.
            return FirebaseManager.Instance.NeedFakeStatus() ? boss3BulletFakePool : boss3Bullet;
        }
    }

    public ObjectPooler ItemHolderPool
    {
        get
        {
            // Item holders switch with the status, but itemPool beside them does not.
            return FirebaseManager.Instance.NeedFakeStatus() ? itemHolderFakePool : itemHolderPool;
        }
    }

    /// <summary>
    /// There is one static slot. If two PoolManager components awaken, the one whose Awake runs
    /// last overwrites it.
    /// </summary>
    private static PoolManager instance;

    /// <summary>
    /// Assigning in Awake means Instance stays null until this component has been loaded and
    /// awakened, so other Awake methods that read it may see null depending on execution order.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    #region Getters

    /// <summary>
    /// Read-only access to the last PoolManager that awoke. It returns null before any has.
    /// </summary>
    public static PoolManager Instance
    {
        get
        {
            return instance;
        }
    }

    #endregion Getters
}
