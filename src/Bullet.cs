/*
 * Moves a star along x each frame at a fixed speed, in the direction GetStarted set. It hides the
 * star once it is past the margin beyond the camera's half-width, or when the scene-unload reset
 * message arrives.
 */
using UnityEngine;
using com.ootii.Messages;

/// <summary>
/// The throwing star: flies straight left or right until it leaves the camera.
/// </summary>
public class Bullet : MonoBehaviour
{
    [SerializeField] private float speed = 10f;

    private const float OUT_OF_CAMERA_MARGIN = 2f;

    private bool isLeft;

    private void Awake()
    {
        MessageDispatcher.AddListener(EventID.ResetType.OnResetObjectsWhenUnloadScene.ToString(), OnResetObjectsWhenUnloadScene, true);
    }

    public void GetStarted(bool isLeft)
    {
        this.isLeft = isLeft;
    }

    private void Update()
    {
        transform.position += (isLeft ? Vector3.left : Vector3.right) * speed * Time.deltaTime;

        FollowingCamera followingCamera = GameManager.Instance.GetFollowingCamera();
        // Only the horizontal gap counts: with a HalfWidth of 8, the star hides once it is more
        // than 10 units left or right of the camera's centre.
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
