using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The characters the ball can be, and the one that is chosen.
/// </summary>
public class PlayerCharacter : MonoBehaviour
{
    [System.Serializable]
    public class Character
    {
        public string Name;
        public int Id;
        public int KeyPrize;
        public bool IsOpened;
        public Mesh CharacterMesh;
        public AudioClip DropAudio;
    }

    public static PlayerCharacter Instance;

    public List<Character> Characters;

    // Index of the chosen character in Characters.
    [HideInInspector]
    public int Current;

    void Awake()
    {
        Instance = this;
    }

    public Character GetCurrent()
    {
        return Characters[Current];
    }

    public List<Character> GetLockedCharacters()
    {
        return Characters.FindAll(c => !c.IsOpened);
    }
}
