/*
 * Orbits the camera around a player target. Update picks playerCamTarget2 while the rider is on a
 * horse and playerCamTarget1 otherwise. LateUpdate turns the stored yaw x and pitch y into a
 * rotation and puts the camera distance units behind the target. On Android and iPhone, drags only
 * count from fingers that did not begin over UI. On other platforms the mouse axes always count.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]

public class MouseOrbitImproved : MonoBehaviour
{
    #region Variables

    public Transform playerCamTarget1;
    public Transform playerCamTarget2;
    public Transform target;

    public float distance = 5.0f;
    public float xSpeed = 120.0f;
    public float ySpeed = 120.0f;

    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    public float xMinLimit = -30;
    public float xMaxLimit = 50;

    public float distanceMin = 5.0f;
    public float distanceMax = 15f;

    /// <summary>
    /// Yaw and pitch in degrees, taken from the camera's starting rotation in Start and then built
    /// up from input.
    /// </summary>
    private float x;
    private float y;

    /// <summary>
    /// Id of the finger that began over UI, or -1 for none; that finger's movement does not turn
    /// the camera.
    /// </summary>
    private int canvasTouchId = -1;
    private int screenTouchId = -1;

    private RiderControllerMounted riderControllerMounted;

    #endregion Variables

    #region Engine Methods

    private void Start()
    {
        Vector3 angles = transform.localEulerAngles;
        x = angles.y;
        y = angles.x;

        // playerCamTarget1 must carry RiderControllerMounted, because Update reads it every frame.
        riderControllerMounted = playerCamTarget1.GetComponent<RiderControllerMounted>();
    }

    private void Update()
    {
        if (riderControllerMounted.IsInHorse)
        {
            target = playerCamTarget2;
        }
        else if (!riderControllerMounted.IsInHorse)
        {
            target = playerCamTarget1;
        }
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the target picked this frame and its movement this
    /// frame are already in place.
    /// </summary>
    private void LateUpdate()
    {
        if (target)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Touch[] touches = Input.touches;
                if (Input.touchCount > 0)
                {
                    for (int i = 0; i < Input.touchCount; i++)
                    {
                        if (touches[i].phase == TouchPhase.Began)
                        {
                            // A touch is marked as a UI touch only in its Began phase, and the id
                            // is kept until that finger ends.
                            if (EventSystem.current.IsPointerOverGameObject(touches[i].fingerId))
                            {
                                canvasTouchId = touches[i].fingerId;
                            }
                        }
                        if (touches[i].phase == TouchPhase.Moved)
                        {
                            if (touches[i].fingerId != canvasTouchId)
                            {
                                // The 0.02 factor scales the input, for example an axis value of 1
                                // at xSpeed 120 adds 2.4 degrees.
                                x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
                                y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
                            }
                        }
                        if (touches[i].phase == TouchPhase.Ended)
                        {
                            if (touches[i].fingerId == canvasTouchId)
                            {
                                canvasTouchId = -1;
                            }
                            if (touches[i].fingerId != canvasTouchId)
                            {
                                x = x;
                                y = y;
                            }
                        }
                    }
                }
            }
            else
            {
                x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
                y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
            }

            // Only pitch is clamped, to -20 to 80 by default; yaw is never limited.
            y = ClampAngle(y, yMinLimit, yMaxLimit);

            // Rotating (0, 0, -distance) puts the camera behind the target along its view. With
            // both angles at zero and distance 5, the camera sits at the target minus 5 on z.
            Quaternion rotation = Quaternion.Euler(y, x, 0);
            Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
            Vector3 position = rotation * negDistance + target.position;

            transform.rotation = rotation;
            transform.position = position;
        }
    }

    #endregion Engine Methods

    #region Methods

    /// <summary>
    /// Shifts an angle past ±720 by 720 degrees, then clamps it. For example -800 becomes -80 and
    /// then clamps to -20.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -720f) { angle += 720f; }
        if (angle > 720f) { angle -= 720f; }

        return Mathf.Clamp(angle, min, max);
    }

    #endregion Methods
}
