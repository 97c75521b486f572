using UnityEngine;

/// <summary>
/// This script used to spawn enemy in specific location
/// </summary>
public class SpawnEnemyPoint : MonoBehaviour
{
    /// <summary>
    /// The type of enemy we want to spawn
    /// </summary>
    [SerializeField] private EnemyType enemyType;
    
    /// <summary>
    /// The direction of enemy when spawn with default
    /// </summary>
    [SerializeField] private DirectionType directionType;

    /// <summary>
    /// Check if we need to turn off the enemy when it is out of camera, generally, all enemies need to turn off but
    /// except some enemies with special move
    /// </summary>
    [SerializeField] private bool needCheckOutOfCamera = true;

    /// <summary>
    /// Distance from the point to the place where the enemy will be spawned
    /// </summary>
    [SerializeField] private Vector3 offset;

    /// <summary>
    /// Define if this point can spawn an enemy or not
    /// </summary>
    private bool canSpawn = true;
    
    [SerializeField] private bool canIgnoreChangeDirection;
    
    /// <summary>
    /// Check if the point has been out of camera space and come back into it
    /// </summary>
    private bool returnBack;
    

    public enum DirectionType
    {
        Both,
        Left,
        Right
    }
    
    #region MonoBehaviour callbacks

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    void Awake()
    {
        
    }

    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    private void Update()
    {
        // Once a spawn has happened this stays false until EnableCanSpawnEnemy or OnEnable sets it
        // back, so each point keeps at most one live enemy at a time.
        if (!canSpawn)
        {
            return;
        }
            
        // check if it is out of camera space
        if (transform.position.x > GameManager.Instance.GetFollowingCamera().transform.position.x + GameManager.Instance.GetFollowingCamera().HalfWidth
            || transform.position.x < GameManager.Instance.GetFollowingCamera().transform.position.x - GameManager.Instance.GetFollowingCamera().HalfWidth)
        {
            // Leaving the camera's horizontal range arms the point. Spawning happens only on a
            // later frame when the point is back inside that range.
            returnBack = true;
            return;
        }
        
        // check if return back from outside camera space and camera follow enough to right/left side then can spawn enemy
        if (!returnBack)
        {
            // A point that starts inside the view never spawns until it has left the view at least
            // once.
            return;
        }
        // For Right, the point must be at or to the right of the camera centre. Otherwise the
        // trigger is dropped, and the point has to leave the view again before it can spawn.
        if (directionType == DirectionType.Right)
        {
            if (transform.position.x < GameManager.Instance.GetFollowingCamera().transform.position.x)
            {
                returnBack = false;
                return;
            }
        }

        // Left is the mirror of Right. Both skips both checks and spawns whenever the point comes
        // back into view.
        if (directionType == DirectionType.Left)
        {
            if (transform.position.x > GameManager.Instance.GetFollowingCamera().transform.position.x)
            {
                returnBack = false;
                return;
            }
        }
        
        // Cleared before spawning so one return into view gives at most one spawn attempt.
        returnBack = false;
        SpawnEnemy();
    }

    /// <summary>
    /// Spawn the enemy when we call this function
    /// </summary>
    private void SpawnEnemy()
    {
        // A freeze returns before canSpawn is cleared, but returnBack is already false. The point
        // stays able to spawn, but only after it leaves the view and comes back again.
        if (GameManager.Instance.IsFreeze)
        {
            return;
        }
        
        canSpawn = false;
        
        // Spawn enemy depend on which type we want to spawn
        GameObject enemyObject = null;
        // An EnemyType without a case leaves enemyObject null, and the lines after the switch then
        // throw. The same happens if a pool returns null.
        switch (enemyType)
        {
            case EnemyType.BaseballMan:
                enemyObject = PoolManager.Instance.BaseballManPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.BaseballManPool.transform);
                break;
            case EnemyType.Dog:
                enemyObject = PoolManager.Instance.DogPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.DogPool.transform);
                break;
            case EnemyType.DartMan:
                enemyObject = PoolManager.Instance.DartManPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.DartManPool.transform);
                break;
            case EnemyType.BoxingMan:
                enemyObject = PoolManager.Instance.BoxingManPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.BoxingManPool.transform);
                break;
            case EnemyType.Bat:
                enemyObject = PoolManager.Instance.BatPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.BatPool.transform);
                break;
            case EnemyType.Pastor:
                enemyObject = PoolManager.Instance.PastorPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.PastorPool.transform);
                break;
            case EnemyType.MartialGuy:
                enemyObject = PoolManager.Instance.MartialGuyPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.MartialGuyPool.transform);
                break;
            case EnemyType.GunSoldier:
                enemyObject = PoolManager.Instance.GunSoldierPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.GunSoldierPool.transform);
                break;
            case EnemyType.JumpingGuy:
                enemyObject = PoolManager.Instance.JumpingGuyPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.JumpingGuyPool.transform);
                break;
            case EnemyType.Lion:
                enemyObject = PoolManager.Instance.LionPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.LionPool.transform);
                break;
            case EnemyType.Bird:
                enemyObject = PoolManager.Instance.BirdPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.BirdPool.transform);
                break;
            case EnemyType.BigGunSoldier:
                enemyObject = PoolManager.Instance.BigGunSoldierPool.GetPooledObject();
                enemyObject.transform.SetParent(PoolManager.Instance.BigGunSoldierPool.transform);
                break;
        }
        
        // Execute the logic and active the enemy
        Vector3 spawnOffset = transform.position.x > GameManager.Instance.player.transform.position.x 
            ? offset 
            : -offset;
        // Example: point x=10, player x=5, offset.x=2 gives a spawn at x=12. Point x=3 with the
        // same offset gives x=1.
        enemyObject.transform.position = transform.position + spawnOffset;
        enemyObject.SetActive(true);
        // Hands this point to the enemy, which may later call EnableCanSpawnEnemy on it.
        enemyObject.GetComponent<Enemy>().ActiveMe(this, needCheckOutOfCamera);
    }

    /// <summary>
    /// Enable it again so that it can spawn enemy
    /// </summary>
    public void EnableCanSpawnEnemy()
    {
        canSpawn = true;
    }

    /// <summary>
    /// Re-enabling the object resets both flags, so the point first has to leave and re-enter the
    /// view before it spawns.
    /// </summary>
    private void OnEnable()
    {
        EnableCanSpawnEnemy();
        returnBack = false;
    }

    #endregion
}
