/*
 * Holds the path's checkpoints and the player; SetOnCheckpoint moves the player onto a checkpoint
 * and records its index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The path's checkpoints and the player on it.
/// </summary>
public class PathGenerator : MonoBehaviour
{
    public static PathGenerator Instance;

    public List<Checkpoint> Checkpoints;
    public Player Player;

    [HideInInspector]
    public int CurrentCheckpoint;

    void Awake()
    {
        Instance = this;
    }

    public void SetOnCheckpoint(int index)
    {
        CurrentCheckpoint = index;
        // The index must lie within Checkpoints, or the list throws.
        Player.transform.position = Checkpoints[index].transform.position;
    }
}
