/*
 * Drives one item of the level select row. SetActiveCharacter enlarges and lifts the item, and
 * UnSetActiveCharacter restores its size, rotation and height. While the item is active and the
 * pointer is up, Update slides the parent row in growing steps until the item's projected x
 * changes sign, then stops. Nothing moves while the manager reports scrolling.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUIItem : MonoBehaviour {

    public GameObject ShadowSmall;

    private float Speed;

    private LevelSelectUIManager UiManager;

    private Quaternion StartRotation;

    [HideInInspector]
    public Checkpoint checkpoint = null;

    public Text LevelNumber;

    public Image BackgroundBox;

    private Vector3 StartPosition;

    private Vector3 SmallSize = new Vector3(120f, 120f, 120f);

    private Vector3 LargeSize = new Vector3( 220f, 220f, 220f);

    private bool ScrollToCharacter;

    private Vector3 tempMove;

    private bool isActive;

    private float lastRowX;

    void Awake()
    {
        StartRotation = transform.localRotation;
        StartPosition = transform.localPosition;
        UiManager = GetComponentInParent<LevelSelectUIManager>();
    }

    void Update()
    {
        if (UiManager.Scrolling) return;


        if (ScrollToCharacter && Speed > 0f)
        {
            // Steps only once the row has moved less than 1 unit since the previous frame, so the
            // slide waits for other motion of the row to settle.
            if ( Mathf.Abs( transform.parent.localPosition.x - lastRowX ) < 1f )
            {
                // Speed starts at 7 and grows by frame time; as a Lerp factor it clamps to 1, so
                // each step moves the row the full Speed units.
                Speed += Time.deltaTime;

                bool isPositive = UiManager.UiCam.ScreenToViewportPoint(transform.position).x > 0f;

                if (UiManager.UiCam.ScreenToViewportPoint(transform.position).x > 0f)
                {
                    tempMove = transform.parent.localPosition;
                    tempMove.x -= Speed;
                    transform.parent.localPosition = Vector3.Lerp(transform.parent.localPosition, tempMove, Speed);
                }
                else if (UiManager.UiCam.ScreenToViewportPoint(transform.position).x < 0f)
                {
                    tempMove = transform.parent.localPosition;
                    tempMove.x += Speed;
                    transform.parent.localPosition = Vector3.Lerp(transform.parent.localPosition, tempMove, Speed);
                }

                // Stopping when the sign flips ends the slide on the first step past zero, so the
                // row does not swing back and forth.
                if ((isPositive && UiManager.UiCam.ScreenToViewportPoint(transform.position).x < 0f) ||
               (!isPositive && UiManager.UiCam.ScreenToViewportPoint(transform.position).x > 0f))
                {
                    Speed = 0f;

                }
            }

            lastRowX = transform.parent.localPosition.x;
        }


        // Releasing the pointer on the active item starts the slide unless its x is already
        // exactly 0; a held pointer or an inactive item cancels it.
        if (!Input.GetMouseButton(0) && isActive)
        {
            if (UiManager.UiCam.ScreenToViewportPoint(transform.position).x != 0)
            {
                ScrollToCharacter = true;
                lastRowX = transform.parent.localPosition.x;
            }
            else ScrollToCharacter = false;
        }
        else ScrollToCharacter = false;
    }


    public void UnSetActiveCharacter()
    {
        isActive = false;
        ShadowSmall.SetActive(true);
        transform.localScale = SmallSize;  
        transform.localRotation = StartRotation;
        ScrollToCharacter = false;

        
        transform.localPosition = new Vector3(transform.localPosition.x, StartPosition.y, transform.localPosition.z);
    }


    public void SetActiveCharacter()
    {
        isActive = true;
        ShadowSmall.SetActive(false);
        transform.localScale = LargeSize;

        // Resetting Speed rearms the slide, which ends by setting Speed to 0.
        Speed = 7;


        // Raised 35 units above the stored start height; UnSetActiveCharacter puts y back.
        transform.localPosition = new Vector3(transform.localPosition.x, StartPosition.y + 35, transform.localPosition.z);

    }


}
