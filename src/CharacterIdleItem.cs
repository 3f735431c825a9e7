/*
 * Displays a character model on the Character object, using either the player's current character
 * or, when IsRandom, a random character whose KeyPrize exceeds 2. It swaps the mesh, material and
 * drop sound to match that character.
 */
using UnityEngine;

public class CharacterIdleItem : MonoBehaviour
{
    public GameObject Character;
    public bool IsRandom;
    public Material CubeMaterial;

    private AudioSource clickAudio;
    private Material StartMaterial;

    void Awake()
    {
        // Captures the original material before any swap, so non-Block characters can be given it
        // back later.
        StartMaterial = Character.GetComponent<MeshRenderer>().material;
        // Without the character singleton, the object keeps its existing mesh and material.
        if (PlayerCharacter.Instance == null) 
            return;

        PlayerCharacter.Character chara = PlayerCharacter.Instance.GetCurrent();
        if (IsRandom)
        {
            bool goBreak = false;
            // Draws random indexes until a character with KeyPrize above 2 is picked.
            while(!goBreak)
            {
                var i = Random.Range(0, PlayerCharacter.Instance.Characters.Count);
                if (PlayerCharacter.Instance.Characters[i].KeyPrize > 2)
                {
                    goBreak = true;
                    chara = PlayerCharacter.Instance.Characters[i];
                }
            }
        }
        SetCharacter(chara);               
    }

    public void SetCharacter(PlayerCharacter.Character chara)
    {
        Character.GetComponent<MeshFilter>().mesh = chara.CharacterMesh;
        // The Block character gets CubeMaterial; every other character gets the material captured
        // in Awake.
        if (chara.Name.Equals("Block"))
        {
            Character.GetComponent<MeshRenderer>().material = CubeMaterial;
        }
        else
        {
            Character.GetComponent<MeshRenderer>().material = StartMaterial;
        }

        clickAudio = GetComponent<AudioSource>();
        if (clickAudio != null)
        {
            clickAudio.clip = chara.DropAudio;
        }
    }

    public void SetCurrentCharacter()
    {
        SetCharacter(PlayerCharacter.Instance.GetCurrent());
    }
}
