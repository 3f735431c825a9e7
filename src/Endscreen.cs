/*
 * Fills the end screen once in Start: it copies the score texts and high-score flag from
 * UIController, takes the rank from GameCenter when logged in or else from a saved "HS_RANK",
 * shows the share image only when a texture exists, then saves through GPSSaveGame. LateUpdate
 * then animates a placeholder rank and hides the logo outside portrait.
 */
using UnityEngine;
using UnityEngine.UI;

public class Endscreen : MonoBehaviour
{
	public Text CounterText;
	public Text HSCounterText;
	public Text RankText;
	public GameObject NewHighScore;
	public GameObject Logo;
	public RawImage ShareImage;

	public GameObject ReplayKitButton;
	
	private float timer;

	private void Start()
	{
		if (ReplayKitButton != null)
			ReplayKitButton.SetActive(ReplayKit.Instance.IsAvailable);

		CounterText.text = UIController.Instance.CounterText.text;
		HSCounterText.text = UIController.Instance.HSCounterText.text;
		
		NewHighScore.SetActive(UIController.Instance.GotHighscore);

		if (GameCenter.Instance != null && GameCenter.Instance.LoggedIn)
		{
			SetRankText(GameCenter.Instance.GetLeaderboardRanking("Highscore"));
		}
		else if (GameDataController.Exists("HS_RANK"))
		{
			SetRankText(GameDataController.Load<int>("HS_RANK"));
		}
		else
		{
			RankText.transform.parent.gameObject.SetActive(false);
		}

		if (RenderShareImage.Instance != null)
		{
			ShareImage.texture = RenderShareImage.Instance.GetTexture();

			if (ShareImage.texture == null)
			{
				ShareImage.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				ShareImage.transform.parent.gameObject.SetActive(true);
			}
		}
		else
		{
			ShareImage.transform.parent.gameObject.SetActive(false);
		}

		GPSSaveGame.Instance.SaveNow();
	}

	private void LateUpdate()
	{
		//Update Text with "..." :)
		if (!RankText.text.Contains("#") && RankText.text != "N/A")
		{
			// While the rank text holds neither a "#" rank nor "N/A", it cycles through one, two
			// and three characters every 0.8 seconds; any other length wraps back to ".".
			timer += Time.deltaTime;
			if (timer > 0.8f)
			{
				timer = 0f;
				if (RankText.text.Length == 1)
					RankText.text = "..";
				else if (RankText.text.Length == 2)
					RankText.text = "...";
				else
					RankText.text = ".";
			}
		}

		//Hide Logo in landscape mode
		Logo.SetActive(Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown);
	}

	public void SetRankText(int rank)
	{
		// Ranks below 1, such as 0 or -1, show "N/A", which also stops the dot animation; rank 5
		// shows "#5".
		if (rank < 1)
		{
			RankText.text = "N/A";
		}
		else
		{
			RankText.text = string.Format("#{0}", rank);
		}
	}
}
