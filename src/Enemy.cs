/*
 * Moves an enemy left or right each frame, unless frozen, and turns it at direction markers made
 * for its type. A hit from any of the player's attack tags shows an explosion and sends it back.
 * Leaving the camera does the same, but only when ActiveMe asked for that check. Going back hides
 * the object and re-arms the spawn point ActiveMe gave, while the unload reset only hides it.
 */
using UnityEngine;
using com.ootii.Messages;

/// <summary>
/// A pooled enemy: walks toward the player, turns at direction markers, dies to the player's
/// attacks, and goes back to its pool off camera, re-arming its spawn point.
/// </summary>
public class Enemy : MonoBehaviour
{
    [SerializeField] private EnemyType enemyType;
    [SerializeField] private float speed = 2f;

    private const float OUT_OF_CAMERA_MARGIN = 2f;

    private SpawnEnemyPoint spawnPoint;
    private bool needCheckOutOfCamera;
    private bool isMovingLeft;
    private bool isFrozen;

    // Awake runs once per pooled copy, so each listener is added once.
    private void Awake()
    {
        MessageDispatcher.AddListener(EventID.Item.OnFreezeTime.ToString(), OnFreezeTime, true);
        MessageDispatcher.AddListener(EventID.ResetType.OnResetObjectsWhenUnloadScene.ToString(), OnResetObjectsWhenUnloadScene, true);
    }

    public void ActiveMe(SpawnEnemyPoint point, bool needCheckOutOfCamera)
    {
        spawnPoint = point;
        this.needCheckOutOfCamera = needCheckOutOfCamera;
        // Takes the freeze state at spawn, so an enemy spawned during a freeze stands still until
        // the next freeze message turns it off.
        isFrozen = GameManager.Instance.IsFreeze;
        Face(GameManager.Instance.player.transform.position.x < transform.position.x);
    }

    private void Update()
    {
        if (!isFrozen)
        {
            transform.position += (isMovingLeft ? Vector3.left : Vector3.right) * speed * Time.deltaTime;
        }

        if (needCheckOutOfCamera)
        {
            FollowingCamera followingCamera = GameManager.Instance.GetFollowingCamera();
            if (Mathf.Abs(transform.position.x - followingCamera.transform.position.x) > followingCamera.HalfWidth + OUT_OF_CAMERA_MARGIN)
            {
                SendMeToPool();
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        ChangeEnemyDirection marker = other.GetComponent<ChangeEnemyDirection>();
        if (marker != null)
        {
            // Being left of the marker means it came from the left, and Face(true) then sends it
            // back to the left, the way it came.
            bool comesFromLeft = transform.position.x < other.transform.position.x;
            if (marker.CheckEnemyType == enemyType && !marker.Ignore(comesFromLeft) && !marker.CanPassThrough())
            {
                Face(comesFromLeft);
            }
            return;
        }

        if (other.tag.Equals("Throwing_star"))
        {
            other.gameObject.SetActive(false);
        }

        if (other.tag.Equals("Player_cut_collider") || other.tag.Equals("Throwing_star") || other.tag.Equals("Return_throwing_star")
            || other.tag.Equals("Fire_wheel") || other.tag.Equals("Fire_wheel_shield"))
        {
            GameManager.Instance.ShowExplosionEffect(transform.position);
            SendMeToPool();
        }
    }

    /// <summary>
    /// A negative x scale faces left, as for the player.
    /// </summary>
    private void Face(bool left)
    {
        isMovingLeft = left;
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(left ? -Mathf.Abs(scale.x) : Mathf.Abs(scale.x), scale.y, scale.z);
    }

    private void SendMeToPool()
    {
        gameObject.SetActive(false);
        // Uses the spawn point stored by the last ActiveMe, so a reused enemy re-arms the point
        // that spawned it this time.
        spawnPoint.EnableCanSpawnEnemy();
    }

    private void OnFreezeTime(IMessage msg)
    {
        // The message data must be a bool: true stops movement, false resumes it, and the
        // out-of-camera check runs either way.
        isFrozen = (bool)msg.Data;
    }

    private void OnResetObjectsWhenUnloadScene(IMessage msg)
    {
        gameObject.SetActive(false);
    }
}
