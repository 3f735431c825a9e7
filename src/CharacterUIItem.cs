/*
 * Drives one character model in a selection row whose parent manager can suspend it through
 * Scrolling. SetActiveCharacter and UnSetActiveCharacter switch the model between a large, raised,
 * rotating state and a small, shadowed one. While active, it shifts the parent row until the model
 * crosses the viewport origin, and on a click it plays its sound with a squeeze bounce. Unlock
 * swaps in the unlocked material and triggers the same bounce.
 */
using UnityEngine;

public class CharacterUIItem : MonoBehaviour
{
    public GameObject ShadowSmall;
    private ContinuosRotation rotator;
    [HideInInspector]
    public PlayerCharacter.Character character;

    private float Speed;
    private CharacterUIManager UiManager;
    private Quaternion StartRotation;
    private Vector3 StartPosition;
    private bool ScrollToCharacter;
    private Vector3 tempMove;
    private float lastRowX;
    private AudioSource clickAudio;
    private bool IsActive;
    private float squeeze;

    private Vector3 SmallSize = new Vector3(120, 120, 120);
    private Vector3 LargeSize = new Vector3(220, 220, 220);
    private Vector3 SqueezeSmallSize = new Vector3(170, 170, 170);
    private Vector3 SqueezeLargeSize = new Vector3(250, 250, 250);


    void Awake()
    {
        StartRotation = transform.localRotation;
        StartPosition = transform.localPosition;
        UiManager = GetComponentInParent<CharacterUIManager>();
        rotator = GetComponent<ContinuosRotation>();
        clickAudio = GetComponent<AudioSource>();
    }

	void Update ()
    {
        if (UiManager.Scrolling) return;
        // A squeeze lasts 0.45 s: the model eases toward 170 until 0.3 s remain, then toward 250
        // until 0.15 s remain, then back toward 220, and finally snaps to 220. Row movement and
        // clicks are skipped meanwhile.
        if (squeeze > 0)
        {
            squeeze -= Time.deltaTime;
            if (squeeze > 0.3f)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, SqueezeSmallSize, Time.deltaTime * 10);
            }
            else if (squeeze > 0.15f)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, SqueezeLargeSize, Time.deltaTime * 10);
            }
            else if (squeeze > 0f)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, LargeSize, Time.deltaTime * 10);
            }
            else
            {
                transform.localScale = LargeSize;
            }
            return;
        }
        // The row is nudged only while the parent moved less than 1 unit since the previous frame.
        if (ScrollToCharacter && (Speed > 0))
        {
            if (Mathf.Abs(transform.parent.localPosition.x - lastRowX) < 1)
            {
                Speed += Time.deltaTime;
                // Records the model's starting side of the origin, so that a crossing to the other
                // side can zero Speed below.
                bool isPositive = UiManager.UiCam.ScreenToViewportPoint(transform.position).x > 0;

                if (UiManager.UiCam.ScreenToViewportPoint(transform.position).x > 0)
                {
                    tempMove = transform.parent.localPosition;
                    tempMove.x -= Speed;
                    // Speed grows by deltaTime each frame and also serves as the Lerp factor, so
                    // at 1 or above the parent jumps straight to tempMove.
                    transform.parent.localPosition = Vector3.Lerp(transform.parent.localPosition, tempMove, Speed);
                }
                else if (UiManager.UiCam.ScreenToViewportPoint(transform.position).x < 0)
                {
                    tempMove = transform.parent.localPosition;
                    tempMove.x += Speed;
                    transform.parent.localPosition = Vector3.Lerp(transform.parent.localPosition, tempMove, Speed);
                }

                if ((isPositive && (UiManager.UiCam.ScreenToViewportPoint(transform.position).x < 0)) || (!isPositive && (UiManager.UiCam.ScreenToViewportPoint(transform.position).x > 0)))
                {
                    Speed = 0;
                }
            }

            lastRowX = transform.parent.localPosition.x;
        }

        // Centring is re-armed each frame while the button is up, the rotator is enabled and the
        // viewport x isn't exactly 0; holding the button cancels it.
        if ((!Input.GetMouseButton(0)) && rotator.enabled && UiManager.UiCam.ScreenToViewportPoint(transform.position).x != 0)
        {
            ScrollToCharacter = true;
            lastRowX = transform.parent.localPosition.x;
        }
        else
        {
            ScrollToCharacter = false;
        }

        RaycastHit hit;
        // A click counts only on release, for an active, opened character whose centring has
        // stopped (Speed 0) and whose sound isn't already playing; the ray tests layer 5 only.
        if (IsActive && character.IsOpened && Speed == 0 && !clickAudio.isPlaying && Input.GetMouseButtonUp(0) && Physics.Raycast(UiManager.UiCam.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, (1 << 5)))
        {
            // The hit collider must carry a CharacterUIItem whose character has the same name as
            // this one.
            if (hit.collider.GetComponent<CharacterUIItem>() && hit.collider.GetComponent<CharacterUIItem>().character.Name.Equals(character.Name))
            {
                clickAudio.Play();
                squeeze = 0.45f;
            }
        }
    }

    public void Unlock()
    {
        if (character.Name.Equals("Block"))
        {
            transform.GetComponent<MeshRenderer>().material = UiManager.CubeMaterial;
        }
        else
        {
            transform.GetComponent<MeshRenderer>().material = UiManager.OpenMaterial;
        }
        squeeze = 0.45f;
        clickAudio.Play();
    }

    public void UnSetActiveCharacter()
    {
        IsActive = false;
        // Clearing squeeze stops Update from growing the model back over the small size set below.
        squeeze = 0;

        ShadowSmall.SetActive(true);
        rotator.enabled = false;
        transform.localScale = SmallSize;
        transform.localRotation = StartRotation;
        ScrollToCharacter = false;
        // Restores the resting height while keeping x and z, which undoes the 35-unit lift from
        // SetActiveCharacter.
        transform.localPosition = new Vector3(transform.localPosition.x, StartPosition.y, transform.localPosition.z);
    }

    public void SetActiveCharacter()
    {
        IsActive = true;
        ShadowSmall.SetActive(false);
        rotator.enabled = true;
        transform.localScale = LargeSize;
        // Arms the centring in Update; Speed stays non-zero, blocking clicks, until the model
        // crosses the viewport origin.
        Speed = 7;
        transform.localPosition = new Vector3(transform.localPosition.x, StartPosition.y + 35, transform.localPosition.z);
    }
}
