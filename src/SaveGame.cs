/// <summary>
/// The player's progress, saved and loaded whole through GameDataController by GPSSaveGame.
/// </summary>
[System.Serializable]
public class SaveGame
{
    public static SaveGame Instance;

    public int Keys;
    public int KeysUsed;
    public int KeyCounterPoints;
    public int KeysAvailable;
    public int CharactersUnlocked;
}
