/*
 * Makes this object trail the player: Start finds the player under the parent and detaches. Update
 * aims at the player's x and z at height 0, and LateUpdate eases toward that, with SpeedUp's
 * raised rate decaying back to 1.5.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
	private Player player;
	private Vector3 move;
	private float speed = 1.5f;
	private float normalSpeed = 1.5f; //Default speed

	private void Start()
	{
		player				= transform.parent.GetComponentInChildren<Player>();
		move 				= player.transform.position;
		move.y 				= player.transform.parent.position.y;
		transform.parent	= null;
	}

	private void Update()
	{
		move.y		= 0f;
		move.x 		= Mathf.Lerp(move.x, player.transform.position.x, 0.85f);
		move.z 		= Mathf.Lerp(move.z, player.transform.position.z, 0.85f);
	}

	//Set a new speed
	public void SpeedUp(float setSpeed = 15f)
	{
		speed = setSpeed;
	}

	private void LateUpdate()
	{
		//Lerp back to normal
		if(speed > normalSpeed)
			speed 	= Mathf.Lerp(speed, normalSpeed, Time.smoothDeltaTime);
		
		//Lerp to target
		transform.position = Vector3.Lerp(transform.position, move, Time.smoothDeltaTime * speed);
	}
}
