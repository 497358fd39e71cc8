using UnityEngine;

/// <summary>
/// An enemy's firing: Level15 enables it when the enemies switch.
/// </summary>
public class EnemyFiring : MonoBehaviour
{
}
