/*
 * Shows the splash for 1.5 seconds, then loads scene 1. If no saved STORAGE_CONNECT entry exists,
 * it also starts GameCenter authentication once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    float timer;
    bool makeServiceConnection;

    void Start()
    {
        makeServiceConnection = GameDataController.Exists(GameCenter.STORAGE_CONNECT);
    }

	
	void Update ()
    {
	    // The timer stops advancing after 1.5, so the scene load runs a single time.
	    if(timer < 1.5f)
        {
            timer += Time.deltaTime;

            if(timer >= 1.5f)
            {
                SceneManager.LoadScene(1);

                if (!makeServiceConnection)
                {
                    GameCenter.Instance.Authenticate();
                    makeServiceConnection = true;
                }
            }
        }
	}
}
