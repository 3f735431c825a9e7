using UnityEngine;

public class DirectionSwitchEffect : MonoBehaviour
{
	private const string EMISSION = "_EmissionColor";
	
	private bool EnableColorEffect;
	public MeshRenderer PlayerRenderer; //Mesh Renderer of Player
	public Color TargetColor; //The Color you want the player to lerp to if  direction is switched

	public Color DropColor; //The Color you want the player to lerp to if he switched too quickly
	public float LerpSpeed; //the speed of this lerping

	public AudioSource audioS; //Audio Source
	public AudioClip LeftSound, RightSound; //Audio when Switched

	private Color startColor;

	private Material mat;
	private Color finalColor;
	private Color lerpToColor;

	private bool Changing;
	private float lerpingSpeed; //Changed when player switches too fast
	private float timer;
	
	//======================================================================
	
	private void Start()
	{
		Setup();
	}
	
	//Cache material and set first colors
	public void Setup()
	{
		mat	= PlayerRenderer.material;
		EnableColorEffect = mat.HasProperty(EMISSION);
		
		if (EnableColorEffect)
			lerpToColor = finalColor = startColor = mat.GetColor(EMISSION);
	}

	private void Update()
	{
		if (!EnableColorEffect)
			return;
		
		//Set the right color
		if (timer < 1f)
		{
			timer = Time.deltaTime * lerpingSpeed;
			finalColor = Color.Lerp(finalColor, lerpToColor, timer);
			mat.SetColor(EMISSION, finalColor);
		}
	}
	
	//Set color and sound and set timer to 0 if changed directions
	public void Swap(bool playAudio = true)
	{
		timer = 0f;
		lerpingSpeed = LerpSpeed;
		Changing = !Changing;
		lerpToColor = Changing ? TargetColor : startColor;
		
		if (playAudio)
			audioS.PlayOneShot(Changing ? LeftSound : RightSound);
	}
	
	//Player dropped
	public void Drop()
	{
		timer = 0f;
		lerpingSpeed = LerpSpeed * 0.65f;
		lerpToColor = DropColor;
	}
	
	//Recycle
	public void Reset()
	{
		Changing = false;
		timer = 0f;
		lerpingSpeed = LerpSpeed;
		lerpToColor = finalColor = startColor;
	}
}
