/*
 * Derives horizontal movement and camera limits from Width, at four units per column; for Width
 * 10, RightLimit is 16 and CamRightLimit is 2.
 */
using UnityEngine;

public class LevelRoot : MonoBehaviour
{
	public bool IsTemplate;
	public int Width;
	public int Height;

	public const float OffsetToBorder = 3f;

	public float LeftLimit;
	public float RightLimit;
	public float CamLeftLimit;
	public float CamRightLimit;
	public static float OffsetOnTeleport = 0.75f;

	public void CalculateLimits()
	{
		LeftLimit = -20;
		RightLimit = LeftLimit + ((Width - 1)*4);

		CamLeftLimit = -6f;
		CamRightLimit = (Width*4) - 38;

		// Narrow levels push the camera's left limit further out; Width 6 gives -10.
		if(Width < 8)
		{
			CamLeftLimit -= 4f * ((8f - Width) / 2f);
		}
	}
}
