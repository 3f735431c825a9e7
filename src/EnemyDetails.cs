/*
 * Stores an enemy's start direction and speed as "direction;speed" and plays its spawn animation.
 * Once the enemy object is active, Update places the pivot and enemy for that direction, plays
 * that direction's clip, and calls StartNow after 0.5 seconds; Reset hides and reparents the enemy
 * so the sequence can run again.
 */
using System;
using UnityEngine;

public class EnemyDetails : MonoBehaviour
{
	[Tooltip("0 = Down, 1 = Up, 2 = Right, 3 = Left")]
	public int StartDirecion;
	public float StartSpeed;

	public Enemy enemy;
	public Animator anim;
	public Transform AnimationPivot;
	public MeshRenderer EnemyRenderer;

	public AnimationClip[] animClips; //start animation clips (One for every Direction).
	public Vector3[] startPositions;
	
	public Vector3[] pivotPositions;
	
	private float animTimer;
	private bool animEnabled;
	
	public void SetDetails(string details)
	{
		// Needs at least two ';' fields; "2;3.5" gives direction 2 and speed 3.5.
		string[] values		= details.Split(';');
		StartDirecion 		= Convert.ToInt32(values[0]);
		StartSpeed			= Convert.ToSingle(values[1]);
	}

	public string GetDetails()
	{
		return string.Format("{0};{1}", 
		StartDirecion,
		StartSpeed);
	}
	
	private void Update()
	{
		if (!animEnabled && enemy.gameObject.activeSelf)
		{
			// StartDirecion indexes pivotPositions, startPositions and animClips, so each needs an
			// entry for every direction used.
			AnimationPivot.localPosition = pivotPositions[StartDirecion];
			enemy.transform.localPosition = startPositions[StartDirecion];
			
			EnemyRenderer.enabled = true;
			animEnabled = true;
			anim.Play(animClips[StartDirecion].name, -1, 0f);
			animTimer = 0.5f;
		}

		if (animEnabled && animTimer > 0f)
		{
			animTimer -= Time.deltaTime;
			if (animTimer <= 0f)
			{
				enemy.StartNow();
			}
		}
	}

	public void Reset()
	{
		animTimer = 0f;
		
		enemy.gameObject.SetActive(false);
		animEnabled = false;
		
		anim.Play("Default", -1, 0f);
		EnemyRenderer.enabled = false;
		enemy.transform.parent = AnimationPivot;
		enemy.transform.localRotation = Quaternion.identity;
		enemy.transform.localPosition = startPositions[StartDirecion];
	}
}
