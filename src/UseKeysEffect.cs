using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows how many keys were used or won.
/// </summary>
public class UseKeysEffect : MonoBehaviour
{
    public Text AmountText;

    public void Show(int amount)
    {
        AmountText.text = string.Format("{0}", amount);
        gameObject.SetActive(true);
    }
}
