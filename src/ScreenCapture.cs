/*
 * Holds only a private integer field and defines no behaviour.
 */
using UnityEngine;

public class ScreenCapture : MonoBehaviour
{
    private int shotNumber;
}
