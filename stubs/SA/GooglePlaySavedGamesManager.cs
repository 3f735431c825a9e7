// Stand-in for the saved-games plugin's manager. Google Play's saved-games screen and cloud can't be had
// here: it keeps the screen asked for and the last snapshot it was given.
using UnityEngine;

public class GooglePlaySavedGamesManager : SA.Common.Pattern.Singleton<GooglePlaySavedGamesManager>
{
    public string ShownRequest;
    public string LastSnapshot;

    public void ShowSavedGamesUI(string title, int maxNumberOfSavedGamesToShow, bool allowAddButton, bool allowDelete)
    {
        ShownRequest = $"{title}, max {maxNumberOfSavedGamesToShow}, add {allowAddButton}, delete {allowDelete}";
        Debug.Log("Saved games screen: " + ShownRequest);
    }

    public void SaveSnapshot(string data) => LastSnapshot = data;
}
