/*
 * Attaches an integer DecoID to a decoration object.
 */
using UnityEngine;

public class Deco : MonoBehaviour
{
	public int DecoID;
}
