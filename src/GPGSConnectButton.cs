/*
 * Signs in to or out of GameCenter from a button and labels it to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class GPGSConnectButton : MonoBehaviour 
{
	public Text connectText;

	private const string CONNECT = "CONNECT";
	private const string DISCONNECT = "DISCONNECT";

	/// <summary>
	/// 0 forces a refresh after enabling; 1 and 2 record the shown label, so the text changes only
	/// when the login state does.
	/// </summary>
	private int connected;

	private void OnEnable()
	{
		gameObject.SetActive(true);
		connected = 0;
	}

	private void Update()
	{
		if (GameCenter.Instance != null)
		{
			if (GameCenter.Instance.LoggedIn && connected != 1)
			{
				connectText.text = DISCONNECT;
				connected = 1;
			}
			else if (!GameCenter.Instance.LoggedIn && connected != 2)
			{
				connectText.text = CONNECT;
				connected = 2;
			}
		}
	}

	//Button Press
	public void ConnectGameCenter()
	{
		if (GameCenter.Instance == null)
			return;
		
		if (GameCenter.Instance.LoggedIn)
		{
			GameCenter.Instance.Disconnect();
		}
		else
		{
			GameCenter.Instance.Authenticate();
		}
	}
}
