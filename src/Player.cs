using UnityEngine;

/// <summary>
/// The ball: rolls forward at its speed and takes what the pickups give.
/// </summary>
public class Player : MonoBehaviour
{
    public float Speed = 5f;

    [HideInInspector]
    public int ScoreMultiplier = 1;

    private float startSpeed;

    void Awake()
    {
        startSpeed = Speed;
    }

    void Update()
    {
        transform.position += Vector3.forward * Speed * Time.deltaTime;
    }

    public void Multiplier(int amount)
    {
        ScoreMultiplier = amount;
    }

    // The new speed is value times the present one, or times the start speed.
    public void SlowDown(float value, bool fromStartSpeed)
    {
        Speed = (fromStartSpeed ? startSpeed : Speed) * value;
    }
}
