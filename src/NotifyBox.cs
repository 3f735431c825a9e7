using UnityEngine;

public class NotifyBox : MonoBehaviour {

    public int ID = 0;

    int disable = 0;

	void OnEnable()
    {
        if (disable > 1)
        {
            gameObject.SetActive(false);
        }
    }


    public void CloseNotification()
    {
        disable++;
        gameObject.SetActive(false);
    }

}
