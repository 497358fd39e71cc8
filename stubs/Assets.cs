// Small working replacements for the third-party assets that the scripts call: the first-person
// weapons, the waypoint paths and movers, the mounted rider and the on-screen joystick input.
using System.Collections;
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
    public int ammo;
    public int bulletsPerClip;
    public int bulletsLeft;
}

public class PlayerWeapons : MonoBehaviour
{
    public GameObject[] weaponOrder;
    public int firstWeapon;

    // Draws the first weapon: its object alone is active.
    private void Start()
    {
        for (int i = 0; i < weaponOrder.Length; i++)
        {
            weaponOrder[i].SetActive(i == firstWeapon);
        }
    }
}

// A path whose waypoints are its child transforms, in order.
public class PathManager : MonoBehaviour
{
    public Transform[] waypoints
    {
        get
        {
            Transform[] points = new Transform[transform.childCount];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = transform.GetChild(i);
            }
            return points;
        }
    }
}

public class hoMove : MonoBehaviour
{
    public PathManager pathContainer;
    public float speed = 10f;

    public void StartMove()
    {
        StartCoroutine(Move());
    }

    // Moves through the path's waypoints at a constant speed, a step each frame.
    private IEnumerator Move()
    {
        foreach (Transform waypoint in pathContainer.waypoints)
        {
            Vector3 from = transform.position;
            Vector3 way = waypoint.position - from;
            for (float moved = speed * Time.deltaTime; moved < way.magnitude; moved += speed * Time.deltaTime)
            {
                transform.position = from + way * (moved / way.magnitude);
                yield return null;
            }
            transform.position = waypoint.position;
        }
    }
}

public class RiderControllerMounted : MonoBehaviour
{
    // True while the rider sits on the horse.
    public bool IsInHorse;
}

namespace CnControls
{
    public static class CnInputManager
    {
        // There is no on-screen joystick here, so the axis comes from the input.
        public static float GetAxis(string axisName)
        {
            return Input.GetAxis(axisName);
        }
    }
}
