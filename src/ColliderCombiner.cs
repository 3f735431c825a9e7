/*
 * Merges tile colliders into wider boxes by casting upward rays on a grid, one unit apart in x and
 * z, starting two units below this object. In each row, a run of consecutive hits has its
 * colliders destroyed, except colliders tagged ARC. CreateCollider then replaces the run with one
 * BoxCollider on the run's first object, spanning the first hit's bounds minimum to the last hit's
 * bounds maximum.
 */
using UnityEngine;

public class ColliderCombiner : MonoBehaviour
{
	public LayerMask layerMask;
	private const int TileWidth = 1;
	public int RowTileCount = 40;
	public int ColTileCount = 12;
	private Vector3 RayDir = Vector3.up;

	void Start ()
	{
	}

	public void GenerateColliders ()
	{

		var minPos = Vector3.zero;
		var maxPos = Vector3.zero;
		var obj = gameObject;
		var ray = transform.position - (RayDir * 2);

		for (var k = 0; k < ColTileCount; k++)
		{
			if(k > 0)
			{
				// Only z carries over between rows, because x is recomputed from the transform for
				// every tile below.
				ray.z++;
			}
			var isHit = false;
			var tileCount = 0;
			
			for (var i = 0; i < RowTileCount; i++)
			{
				ray.x = transform.position.x + i;
				Debug.DrawRay(ray, RayDir, Color.red, 10);

				RaycastHit hit;
				var hits = Physics.Raycast (ray, RayDir, out hit, 200f,layerMask.value);

				if (hits && !hit.collider.CompareTag("ARC"))
				{
					//first hit 
					if(!isHit)
					{

						obj = hit.collider.gameObject;
						minPos = hit.collider.bounds.min;
						isHit = true;
					}
					tileCount++;
					maxPos = hit.collider.bounds.max;
					hit.collider.enabled = false;
					DestroyImmediate(hit.collider);
				}
				//no hit
				else if(isHit)
				{
					// A miss ends the current run and emits its merged box; a run still open at
					// the row's end is emitted after the inner loop.
					isHit = false;
					CreateCollider(obj, minPos, maxPos);
					tileCount = 0;
				}
			}

			if(isHit)
			{
				CreateCollider(obj, minPos, maxPos);
			}
		}
	}

	
	void CreateCollider (GameObject tileObject, Vector3 min, Vector3 max)
	{

		if (tileObject.GetComponent<Rigidbody> () == null)
		{
			var rigid = tileObject.AddComponent<Rigidbody> ();
			rigid.isKinematic = true;
		}

		var boxCol = tileObject.AddComponent<BoxCollider> ();
		var bBox = new Bounds();
		bBox.SetMinMax (min, max);
		boxCol.size = bBox.size;
		// For a three-tile run, size.x is 3 and center.x is 1, so the box extends from the first
		// tile toward +x.
		boxCol.center = new Vector3((boxCol.size.x - 1) * 0.5f, 0, boxCol.center.z);
	}


}
