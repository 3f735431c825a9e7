/*
 * Sets the attached camera's field of view and height for portrait or landscape at start. Outside
 * the editor, it re-applies them whenever the screen switches between portrait and non-portrait
 * orientations.
 */
using UnityEngine;

public class CameraFOV : MonoBehaviour
{
    private const float portrait = 10f;
    private const float landscape = 6.2f;

    private bool startOrientationPortrait;
    private Camera cam;

    void Start()
    {
        startOrientationPortrait = IsPortrait();
        cam = this.GetComponent<Camera>();
        cam.fieldOfView = startOrientationPortrait ? portrait : landscape;
        transform.localPosition = new Vector3(transform.localPosition.x, startOrientationPortrait ? 44 : 48, transform.localPosition.z);
    }

	void Update ()
    {
        // In the editor, the setup from Start is kept and orientation changes are ignored.
        if (Application.isEditor)
        {
            return;
        }

        // Acts only when the portrait/non-portrait group changes; landscape and any other
        // non-portrait value count as landscape.
        if ((startOrientationPortrait && !IsPortrait()) || (!startOrientationPortrait && IsPortrait()))
        {
            startOrientationPortrait = IsPortrait();
            cam.fieldOfView = startOrientationPortrait ? portrait : landscape;
            transform.localPosition = new Vector3(transform.localPosition.x, startOrientationPortrait ? 44 : 48, transform.localPosition.z);
        }
	}


    private bool IsPortrait()
    {
        return Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown;
    }
}
