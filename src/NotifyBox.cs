/*
 * A notification that hides on close and, once closed twice, hides itself on every later enable.
 */
using UnityEngine;

public class NotifyBox : MonoBehaviour {

    public int ID = 0;

    int closeCount = 0;

	void OnEnable()
    {
        if (closeCount > 1)
        {
            gameObject.SetActive(false);
        }
    }


    public void CloseNotification()
    {
        closeCount++;
        gameObject.SetActive(false);
    }

}
