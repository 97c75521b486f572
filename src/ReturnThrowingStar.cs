/*
 * Moves a star outward along x, slowing it to a stop, then moves it toward the player at the set
 * speed. It hides the star on reaching the player, on passing the margin beyond the camera's
 * half-width, or on the scene-unload reset.
 */
using UnityEngine;
using com.ootii.Messages;

/// <summary>
/// The boomerang star: flies out, slows to a stop, then comes back to the player.
/// </summary>
public class ReturnThrowingStar : MonoBehaviour
{
    [SerializeField] private float speed = 10f;

    private const float OUT_OF_CAMERA_MARGIN = 2f;
    private const float REACH_DISTANCE = 0.2f;

    private float velocityX;
    private bool isReturning;

    private void Awake()
    {
        MessageDispatcher.AddListener(EventID.ResetType.OnResetObjectsWhenUnloadScene.ToString(), OnResetObjectsWhenUnloadScene, true);
    }

    public void GetStarted(bool isLeft)
    {
        velocityX = isLeft ? -speed : speed;
        isReturning = false;
    }

    private void Update()
    {
        if (!isReturning)
        {
            transform.position += new Vector3(velocityX * Time.deltaTime, 0, 0);
            // Slows from full speed to a stop in one second.
            velocityX = Mathf.MoveTowards(velocityX, 0, speed * Time.deltaTime);
            // At speed 10 the star covers about 5 units before stopping. Reaching exactly 0
            // switches it to returning, and the move toward the player starts next frame.
            isReturning = velocityX == 0;
        }
        else
        {
            Vector3 target = GameManager.Instance.player.transform.position;
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            // Within 0.2 units of the player it hides and returns at once, skipping the camera
            // check.
            if (Vector3.Distance(transform.position, target) < REACH_DISTANCE)
            {
                gameObject.SetActive(false);
                return;
            }
        }

        FollowingCamera followingCamera = GameManager.Instance.GetFollowingCamera();
        if (Mathf.Abs(transform.position.x - followingCamera.transform.position.x) > followingCamera.HalfWidth + OUT_OF_CAMERA_MARGIN)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnResetObjectsWhenUnloadScene(IMessage msg)
    {
        gameObject.SetActive(false);
    }
}
