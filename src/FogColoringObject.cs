using System.Collections.Generic;
using UnityEngine;

public class FogColoringObject : MonoBehaviour
{
	private const string FOG_COLOR = "_FogColor";
	
	public List<Material> FogMaterials; //Materials that have _FogColor in shader
	private List<Color> startColors;	//Save colors of materials

	private void Start()
	{
		startColors = new List<Color>();
		for (int i = 0; i < FogMaterials.Count; i++)
		{
			startColors.Add(FogMaterials[i].GetColor(FOG_COLOR));
		}
	}

	//Reset on destroy
	private void OnDestroy()
	{
		for (int i = 0; i < FogMaterials.Count; i++)
		{
			FogMaterials[i].SetColor(FOG_COLOR, startColors[i]);
		}
	}
}
