using UnityEngine;

/// <summary>
/// The checkpoint popup; KeyCountUI closes it through its Ricimi.Popup.
/// </summary>
public class CheckpointPopUp : MonoBehaviour
{
}
