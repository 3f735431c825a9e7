using UnityEngine;

/// <summary>
/// An enemy: stands still until StartNow, then moves in its EnemyDetails' direction at its speed.
/// </summary>
public class Enemy : MonoBehaviour
{
    // By StartDirecion: 0 down, 1 up, 2 right, 3 left.
    private static readonly Vector3[] Directions = { Vector3.back, Vector3.forward, Vector3.right, Vector3.left };

    private Vector3 velocity;

    public void StartNow()
    {
        var details = GetComponentInParent<EnemyDetails>();
        velocity = Directions[details.StartDirecion] * details.StartSpeed;
    }

    void Update()
    {
        transform.position += velocity * Time.deltaTime;
    }

    void OnDisable()
    {
        velocity = Vector3.zero;
    }
}
