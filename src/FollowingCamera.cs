using System;
using UnityEngine;

/// <summary>
/// This script used to control camera following to target and keep it in a box
/// </summary>
public class FollowingCamera : MonoBehaviour
{
    /// <summary>
    /// The camera mode like idle or folowing in box
    /// </summary>
    [SerializeField] private CameraMode cameraMode;

    /// <summary>
    /// The target to follow
    /// </summary>
    private Transform target;

    /// <summary>
    /// Half width of camera in Unit
    /// </summary>
    [SerializeField] private float halfWidthInUnit;
    
    /// <summary>
    /// Half height of camera in Unit
    /// </summary>
    [SerializeField] private float halfHeightInUnit;
    
    /// <summary>
    /// Check if we can update halfWidth and halfHeight with camera size
    /// </summary>
    [SerializeField] private bool updateWithCameraSize = true;

    /// <summary>
    /// Used to define camera can follow target or not
    /// </summary>
    private bool canFollow = true;
    
    /// <summary>
    /// Offsets are measured from the camera centre. A follow direction with its flag off never
    /// moves the camera that way.
    /// </summary>
    [SerializeField] private float offsetLeftX;
    [SerializeField] private float offsetRightX;
    [SerializeField] private float offsetUpY;
    [SerializeField] private float offsetDownY;
    [SerializeField] private bool canFollowLeft;
    [SerializeField] private bool canFollowRight;
    [SerializeField] private bool canFollowUp;
    [SerializeField] private bool canFollowDown;

    /// <summary>
    /// The bounding box 
    /// </summary>
    public Rect boundingBox;
    
    /// <summary>
    /// The cached Camera
    /// </summary>
    private Camera mainCamera;
    
    #region Enums

    /// <summary>
    /// What mode the camera should use to track the player
    /// </summary>
    [SerializeField]
    private enum CameraMode
    {
        /// <summary>
        /// Idle makes LateUpdate skip all movement and clamping.
        /// </summary>
        Idle,
        FollowingInBox
    }

    #endregion

    /// <summary>
    /// Cached half width of camera in unit - read only
    /// </summary>
    public float HalfWidth
    {
        get
        {
            // Comes from the serialized value or, when updateWithCameraSize is set, from the
            // camera in Awake.
            return halfWidthInUnit;
        }
    }

    /// <summary>
    /// Cached half height of camera in unit - read only
    /// </summary>
    public float HalfHeight
    {
        get
        {
            return halfHeightInUnit;
        }
    }

    #region MonoBehaviour callbacks

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    void Awake()
    {
        // Needs a Camera on the same GameObject. Its orthographic size is read below, so a
        // perspective camera would give wrong half sizes.
        mainCamera = GetComponent<Camera>();
        if (updateWithCameraSize)
        {
            halfHeightInUnit = mainCamera.orthographicSize;
            // Example: orthographicSize 5 with a 16:9 aspect gives a half height of 5 and a half
            // width of about 8.89.
            halfWidthInUnit = mainCamera.orthographicSize * mainCamera.aspect;
        }
    }
    
    /// <summary>
    /// Start is called on the frame when a script is enabled just before
    /// any of the Update methods is called the first time.
    /// </summary>
    void Start()
    {
        // Runs in Start so GameManager.Instance and its player exist. LateUpdate reads target
        // without a null check.
        target = GameManager.Instance.player.transform;
    }

    /// <summary>
    /// LateUpdate is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    void LateUpdate()
    {
        // Runs in LateUpdate so the camera follows the target after its movement for the frame.
        if (cameraMode.Equals(CameraMode.Idle) || !canFollow)
        {
            return;
        }

        if (cameraMode.Equals(CameraMode.FollowingInBox))
        {
            // Update the camera position
            UpdatePosition();

            // Reposition as needed if we go outside the bounds
            CheckInBoundY();
            // The bounds are clamped after following, so the box always wins over the target.
            CheckInBoundX();
        }
    }

    private void UpdatePosition()
    {
        if (canFollowRight)
        {
            // Example: offsetRightX 2 with the target at x=10 puts the camera at x=8.
            if (target.position.x > mainCamera.transform.position.x + offsetRightX)
            {
                mainCamera.transform.position = new Vector3(target.position.x - offsetRightX, mainCamera.transform.position.y,
                    mainCamera.transform.position.z);
            }
        }

        if (canFollowLeft)
        {
            // With offsetLeftX negative, the camera follows when the target moves past the left
            // edge of the dead zone.
            if (target.position.x < mainCamera.transform.position.x + offsetLeftX)
            {
                mainCamera.transform.position = new Vector3(target.position.x - offsetLeftX, mainCamera.transform.position.y,
                    mainCamera.transform.position.z);
            }
        }
        
        if (canFollowUp)
        {
            if (target.position.y > mainCamera.transform.position.y + offsetUpY)
            {
                mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, target.position.y - offsetUpY,
                    mainCamera.transform.position.z);
            }
        }

        if (canFollowDown)
        {
            if (target.position.y < mainCamera.transform.position.y + offsetDownY)
            {
                mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, target.position.y - offsetDownY,
                    mainCamera.transform.position.z);
            }
        }
    }

    private void CheckInBoundX()
    {
        // Keeps the left edge of the view inside the box. If the box is narrower than the view,
        // both checks fire and the right-hand clamp wins.
        if (mainCamera.transform.position.x < boundingBox.center.x - boundingBox.width / 2 + halfWidthInUnit)
        {
            mainCamera.transform.position = new Vector3(boundingBox.center.x - boundingBox.width / 2 + halfWidthInUnit,
                mainCamera.transform.position.y,
                mainCamera.transform.position.z);
        }
        
        if (mainCamera.transform.position.x > boundingBox.center.x + boundingBox.width / 2 - halfWidthInUnit)
        {
            mainCamera.transform.position = new Vector3(boundingBox.center.x + boundingBox.width / 2 - halfWidthInUnit,
                mainCamera.transform.position.y,
                mainCamera.transform.position.z);
        }
    }

    private void CheckInBoundY()
    {
        // Here the bottom check runs last, so it wins when the box is shorter than the view.
        if (mainCamera.transform.position.y > boundingBox.center.y + boundingBox.height / 2 - halfHeightInUnit)
        {
            mainCamera.transform.position = new Vector3(mainCamera.transform.position.x,
                boundingBox.center.y + boundingBox.height / 2 - halfHeightInUnit,
                mainCamera.transform.position.z);
        }
        
        if (mainCamera.transform.position.y < boundingBox.center.y - boundingBox.height / 2 + halfHeightInUnit)
        {
            mainCamera.transform.position = new Vector3(mainCamera.transform.position.x,
                boundingBox.center.y - boundingBox.height / 2 + halfHeightInUnit,
                mainCamera.transform.position.z);
        }
    }

    public void SetCanFollow(bool canFollow)
    {
        this.canFollow = canFollow;
    }

    public void SetTarget(Transform target)
    {
        this.target = target;
    }

    /// <summary>
    /// Sets y directly, with no clamping until the next LateUpdate.
    /// </summary>
    public void SetPositionY(float posY)
    {
        mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, posY,
            mainCamera.transform.position.z);
    }

    #endregion
}
