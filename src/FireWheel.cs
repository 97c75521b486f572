/*
 * Moves a fire wheel each frame by the velocity GetStarted set. It hides the wheel once it is
 * horizontally past the margin beyond the camera's half-width, or on the scene-unload reset.
 */
using UnityEngine;
using com.ootii.Messages;

/// <summary>
/// A fire wheel of the fire skill: flies along its direction, mirrored when thrown to the left.
/// </summary>
public class FireWheel : MonoBehaviour
{
    [SerializeField] private float speed = 10f;

    private const float OUT_OF_CAMERA_MARGIN = 2f;

    private Vector3 velocity;

    private void Awake()
    {
        MessageDispatcher.AddListener(EventID.ResetType.OnResetObjectsWhenUnloadScene.ToString(), OnResetObjectsWhenUnloadScene, true);
    }

    public void GetStarted(bool isLeft, Vector2 direction)
    {
        // Only x is mirrored for a left throw: direction (1, 0.5) at speed 10 gives (-10, 5) to
        // the left and (10, 5) to the right. The direction is not normalized, so its length scales
        // the speed.
        velocity = new Vector3(isLeft ? -direction.x : direction.x, direction.y, 0) * speed;
    }

    private void Update()
    {
        transform.position += velocity * Time.deltaTime;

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
