/// <summary>
/// The level carousel: each item holds a checkpoint of PathGenerator in the same order, and the active
/// item's checkpoint becomes the current one.
/// </summary>
public class LevelSelectUIManager : CarouselUIManager<LevelUIItem>
{
    protected override void Start()
    {
        base.Start();
        for (int i = 0; i < Items.Length; i++)
            Items[i].checkpoint = PathGenerator.Instance.Checkpoints[i];
    }

    protected override void Activate(int index)
    {
        Items[index].SetActiveCharacter();
        PathGenerator.Instance.SetOnCheckpoint(index);
    }

    protected override void Deactivate(LevelUIItem item)
    {
        item.UnSetActiveCharacter();
    }
}
