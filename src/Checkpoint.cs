using UnityEngine;

/// <summary>
/// A checkpoint on the path: the place where the player starts again.
/// </summary>
public class Checkpoint : MonoBehaviour
{
}
