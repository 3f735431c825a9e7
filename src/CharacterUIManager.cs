using UnityEngine;

/// <summary>
/// The character carousel: each item shows the character of PlayerCharacter in the same order, and an
/// opened character that becomes active is chosen.
/// </summary>
public class CharacterUIManager : CarouselUIManager<CharacterUIItem>
{
    public Material CubeMaterial;
    public Material OpenMaterial;

    protected override void Start()
    {
        base.Start();
        for (int i = 0; i < Items.Length; i++)
            Items[i].character = PlayerCharacter.Instance.Characters[i];
    }

    protected override void Activate(int index)
    {
        Items[index].SetActiveCharacter();
        if (Items[index].character.IsOpened)
            PlayerCharacter.Instance.Current = index;
    }

    protected override void Deactivate(CharacterUIItem item)
    {
        item.UnSetActiveCharacter();
    }
}
