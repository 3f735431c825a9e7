/*
 * Keeps the key counter panel in step with saved key progress. When enabled, it converts banked
 * key points into whole keys and decides which of the rate, random video, per-character and plain
 * ad buttons to show. Drawing is deferred through the doUpdate flag, which LateUpdate consumes to
 * write the count, progress text and fill bar once. When a key is earned, UpdateTexts plays the
 * effect and holds back the new numbers until Update's timer requests the redraw. The popup
 * buttons close the open popup before sending the run back to checkpoint 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KeyCountUI : MonoBehaviour
{

    /// <summary>
    /// The next key costs (1 + Keys) times this value, so each earned key makes the next one dearer
    /// by 30: the first costs 30, the second 60.
    /// </summary>
    public const int KEY_POINTS_NEEDED = 30;
    public Text KeyCountText;
    public Text ProgressText;
    public Image ProgressImage;
    public Animator GotKeyEffect;
    public GameObject AdButton;
    public GameObject ResetButton;
    public GameObject HomeButton;
    public GameObject RateButton;
    public GameObject CharacterAdButtonPorttrait, CharacterAdButtonLandscape;
    public UseKeysEffect UseKeys;
    public GameObject RandomVideoAdButton;


    /// <summary>
    /// Set to request one redraw in LateUpdate, which clears it; UpdateTexts also clears it so the
    /// old numbers stay up while the got-key effect plays.
    /// </summary>
    bool doUpdate;

    /// <summary>
    /// Seconds left before Update asks for the deferred redraw; 1.2 after a key effect, then 0.5 on
    /// each later expiry.
    /// </summary>
    float GotKeyTimer;

    void OnEnable()
    {
        // Nothing is converted or shown until the save singleton exists; the buttons then keep
        // their previous state.
        if(SaveGame.Instance == null) return;

        doUpdate = false;
        int keycount = 1 + SaveGame.Instance.Keys;
        bool CheckIntegrity = true;

        // Any saved RateClicked key hides the button for good; otherwise it is only considered
        // after more than five keys were used.
        if (!GameDataController.Exists("RateClicked")&& SaveGame.Instance.KeysUsed > 5)
        {
            int count = GameDataController.Exists("RCount") ? GameDataController.Load<int>("RCount") : 0;
            count++;
            // Each qualifying enable adds one to the saved count; past eight the button shows with
            // 55% chance, and showing it resets the count to 0.
            bool show = count > 8 && UnityEngine.Random.value < 0.55f;
            RateButton.SetActive(show);
            GameDataController.Save<int>(show ? 0 : count ,"RCount");
        }
        else RateButton.SetActive(false);


        bool gotKey = false;

        // Converts as many keys as the points cover, each dearer than the last. Example: Keys 2
        // and 100 points: 100 > 90, so 90 are spent and Keys becomes 3; the next key needs 120, so
        // the loop stops with 10 points left.
        while (CheckIntegrity)
        {
            // Strictly greater, so a balance of exactly the cost does not yet buy the key.
            if (SaveGame.Instance.KeyCounterPoints > keycount * KEY_POINTS_NEEDED)
            {
                gotKey = true;
                CheckIntegrity = true;

                SaveGame.Instance.KeyCounterPoints -= keycount * KEY_POINTS_NEEDED;
                SaveGame.Instance.Keys++;
                SaveGame.Instance.KeysAvailable++;

                keycount++;

            }
            else
            {
                CheckIntegrity = false;
                doUpdate = true;
            }
        }
        SetupCharacterAdButtons();
        // With a new key, the effect starts and the redraw requested in the loop waits for the
        // timer in Update.
        if (gotKey) UpdateTexts();

        ResetButton.SetActive(true);
        HomeButton.SetActive(true);

        // The random video offer needs no character ad button up, fewer than 15 available keys and
        // an ad ready to play.
        if (!CharacterAdButtonLandscape.activeSelf && !CharacterAdButtonPorttrait.activeSelf && SaveGame.Instance.KeysAvailable < 15  && UnityAdsIntegration.Instance.IsAdReadyAndInitialized())
            RandomVideoAdButton.SetActive(true);
        else RandomVideoAdButton.SetActive(false);

        // The plain ad button needs no key gained now, no random video offer and points above 45%
        // of the next cost: with keycount 3 that is over 40.5 of 90.
        if(!gotKey && UnityAdsIntegration.Instance.IsAdReadyAndInitialized() && !RandomVideoAdButton.activeSelf)
            AdButton.SetActive(SaveGame.Instance.KeyCounterPoints > (0.45f) *keycount * KEY_POINTS_NEEDED);
        else  AdButton.SetActive(false);


    }

   public void ShowCharacterAdButton()
    {
        // Storing 5 makes the next setup read it as 6, past the threshold of 4, so a pick is tried
        // at once unless a character ad is already showing.
        if (!CharacterAdButtonLandscape.activeSelf && !CharacterAdButtonPorttrait.activeSelf)
        {
            RandomVideoAdButton.SetActive(false);
            GameDataController.Save<int>(5, "CADCount");
         
            SetupCharacterAdButtons();
        }
    }

    void SetupCharacterAdButtons()
    {
        // Stays -1 unless a locked character is picked, and -1 hides both character ad buttons.
        int CharacterID = -1;
        PlayerCharacter.Character character =  PlayerCharacter.Instance.GetCurrent();

        // With no ad ready or 25 or more keys available, the saved counter is left as is and no
        // character is offered.
        if(UnityAdsIntegration.Instance.IsAdReadyAndInitialized() && SaveGame.Instance.KeysAvailable < 25)
        {

            int adcount = GameDataController.Exists("CADCount") ? GameDataController.Load<int>("CADCount") : 0;
            adcount++;

            // The counter rises by one per call; a pick is tried from 4 on.
            if (adcount >= 4)
            {

                bool success = false;
                int Duplicate = 0;
                var characterlist = PlayerCharacter.Instance.GetLockedCharacters();

                try
                {
                    // Draws random locked characters until one differs from the last offered id in
                    // CADID, and gives up on the sixth repeated draw, as when the only locked
                    // character was the last one offered.
                    if (characterlist != null && characterlist.Count > 0)
                        while (!success)
                        {
                            
                            int randomId = UnityEngine.Random.Range(0, characterlist.Count);

                            var charactercontainer = characterlist[randomId];

                            int lastid = GameDataController.Exists("CADID") ? GameDataController.Load<int>("CADID") : -1;

                            if (charactercontainer.Id != lastid)
                            {
                                character = charactercontainer;
                                GameDataController.Save<int>(charactercontainer.Id, "CADID");
                                success = true;

                                // The counter restarts at a random value from -(CharactersUnlocked
                                // / 3) to 1, since integer Random.Range excludes its upper bound;
                                // with 9 unlocked that is -3 to 1, so more unlocks mean more calls
                                // before the next offer.
                                adcount = UnityEngine.Random.Range(-(SaveGame.Instance.CharactersUnlocked/3), 2);
                                CharacterID = charactercontainer.Id;
                            }
                            else
                            {
                                Duplicate += 1;

                                if (Duplicate > 5)
                                    break;
                            }

                        }
                }
                catch(System.ArgumentOutOfRangeException )
                {
                    // A failed index lookup drops the offer.
                    CharacterID = -1;
                }
               

            }

            // Saved whether or not a pick happened, so the count carries over between enables.
            GameDataController.Save<int>(adcount, "CADCount");

        }


        if (CharacterID != -1)
        {
            // Only one button is active, chosen by screen orientation; both get the character so
            // either can show it.
            CharacterAdButtonPorttrait.SetActive(Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown);
            CharacterAdButtonLandscape.SetActive(!CharacterAdButtonPorttrait.activeSelf);

            CharacterAdButtonPorttrait.GetComponentInChildren<CharacterIdleItem>().SetCharacter(character);
            CharacterAdButtonLandscape.GetComponentInChildren<CharacterIdleItem>().SetCharacter(character);
        }else
        {
            CharacterAdButtonPorttrait.SetActive(false);
            CharacterAdButtonLandscape.SetActive(false);
        }
    }

    void Update()
    {
        if (GotKeyTimer > 0)
        {
            GotKeyTimer -= Time.deltaTime;
            // When the timer expires with no redraw pending, one is requested and the timer
            // rearmed for 0.5 s, so while LateUpdate keeps consuming the flag the counters redraw
            // every half second.
            if (GotKeyTimer <= 0 && !doUpdate)
            {
                doUpdate = true;
                GotKeyTimer = 0.5f;
            }
        }

         
    }

    void UpdateTexts()
    {
        doUpdate = false;
        // A pending redraw now waits for this 1.2 s timer, so the numbers change after the effect
        // starts rather than with it.
        GotKeyTimer = 1.2f;
        GotKeyEffect.Play("GetKey", -1, 0);
        GotKeyEffect.GetComponent<AudioSource>().Play();
    }

    public void HideResetButton(bool disable = true)
    {
        // Passing false shows Reset and Home again; the rate button is hidden either way.
        ResetButton.SetActive(!disable);
        HomeButton.SetActive(!disable);
        RateButton.SetActive(false);
    }

    public void HideAdButton()
    {
        Debug.Log("hide ad buttons called");
        // The ad and character ad buttons disappear 1.25 s later, not at once.
        StartCoroutine(HideButtons());
      
    }

    IEnumerator HideButtons()
    {
        yield return new WaitForSeconds(1.25f);
        AdButton.SetActive(false);
        CharacterAdButtonPorttrait.SetActive(false);
        CharacterAdButtonLandscape.SetActive(false);
    }

    public void RateOpen()
    {
        // OnEnable only checks that this key exists, so the rate button is never offered again.
        GameDataController.Save<int>(1, "RateClicked");
        StartCoroutine(HideRateButton());

        Application.OpenURL("market://details?id=com.galdeto.roller");
    }

    IEnumerator HideRateButton()
    {
        yield return new WaitForSeconds(1f);
        RateButton.SetActive(false);
    }

    public void Reset()
    {
        // Popups close before the path is set back to checkpoint 0.
        ClosePopups();

        PathGenerator.Instance.SetOnCheckpoint(0);
        UIController.Instance.UnPause(false);
    }

    public void Home()
    {
        ClosePopups();

        PathGenerator.Instance.SetOnCheckpoint(0);
        UIController.Instance.GoHome();
    }

    void ClosePopups()
    {
        // Closes at most one popup, checked in the order pause, end, checkpoint.
        if(FindObjectOfType<PauseScreen>())
            FindObjectOfType <PauseScreen>().GetComponent<Ricimi.Popup>().Close() ;

        else if(FindObjectOfType<Endscreen>())
            FindObjectOfType<Endscreen>().GetComponent<Ricimi.Popup>().Close();

        else if (FindObjectOfType<CheckpointPopUp>())
            FindObjectOfType<CheckpointPopUp>().GetComponent<Ricimi.Popup>().Close();
    }

    public void Refresh(int change = 0)
    {
        doUpdate = true;

        // A nonzero change also plays the key use effect with that amount.
        if(change != 0) UseKeys.Show(change);
    }

    public void MakeEffect(int amount)
    {
        // UpdateTexts clears doUpdate; a nonzero amount sets it again through Refresh so the count
        // redraws at once, while 0 leaves it to the timer.
        UpdateTexts();
        if(amount != 0)
            Refresh(amount);
    }

    void LateUpdate()
    {

        if (!doUpdate) return;

        KeyCountText.text = string.Format("{0}", SaveGame.Instance.KeysAvailable);

        // Same cost formula as OnEnable, taken from the saved key total.
        int div = 1 + SaveGame.Instance.Keys;
        float required = div * KEY_POINTS_NEEDED ;
        float points = SaveGame.Instance.KeyCounterPoints;

        ProgressText.text = string.Format("{0}/{1}", points, required);
        // The fill is the progress ratio scaled by 0.87: 45 of 90 points gives 0.5 × 0.87 = 0.435.
        ProgressImage.fillAmount = (points / required) *  0.87f;

        doUpdate = false;
    }
}
