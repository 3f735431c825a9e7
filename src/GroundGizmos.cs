/*
 * Draws a translucent Scene-view shape for the ground object's collider. It checks for a box, then
 * a mesh, then a capsule collider, and stops at the first one present, drawing nothing if that one
 * is disabled. Unlike EmptyTile, it does not destroy itself, so the object stays in play.
 */
using UnityEngine;

public class GroundGizmos : MonoBehaviour
{
    public Color GizmoColor = new Color(0, 0, 1, 0.25f);
    
    private void OnDrawGizmos()
    {
		Gizmos.color = GizmoColor;

        if (GetComponent<BoxCollider>() != null)
        {
            var boxCol = GetComponent<BoxCollider>();

            if (!boxCol.enabled)
                return;

            Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
            Gizmos.DrawCube(boxCol.center, boxCol.size);
            return;
        }

        if (GetComponent<MeshCollider>() != null)
        {
            var meshCol = GetComponent<MeshCollider>();

            if (!meshCol.enabled)
                return;

            // The mesh gizmo uses local rather than lossy scale, so parent scaling is not
            // reflected.
            Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.localScale);
            Gizmos.DrawMesh(meshCol.sharedMesh);
            return;
        }

        if (GetComponent<CapsuleCollider>() != null)
        {
            var capCol = GetComponent<CapsuleCollider>();

            if (!capCol.enabled)
                return;

            Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);

            // Height takes the scale along the capsule's axis and radius the larger of the x and z
            // scales; for example, scale (2,1,3) with radius 0.5 gives a radius of 1.5.
            var height = (capCol.direction == 1 ? transform.lossyScale.y : (capCol.direction == 0 ? transform.lossyScale.x : transform.lossyScale.z)) * capCol.height;
            var radius = (transform.lossyScale.x > transform.lossyScale.z ? transform.lossyScale.x : transform.lossyScale.z) * capCol.radius;

            // When the capsule is short, ceil(height/radius) is 2 or less, and one sphere at the
            // scaled center stands in for it.
            if (Mathf.CeilToInt(height / radius) > 2)
            {
                for (var i = 1; i < Mathf.CeilToInt(height / radius); i++)
                {
                    // Each sphere starts at the top end of the axis and steps down by one radius
                    // per i.
                    var spherePos = Vector3.Scale(transform.lossyScale, capCol.center);

                    if (capCol.direction == 1)
                    {
                        spherePos.y += height * 0.5f;
                        spherePos.y -= i * radius;
                    }
                    else if (capCol.direction == 0)
                    {
                        spherePos.x += height * 0.5f;
                        spherePos.x -= i * radius;
                    }
                    else if (capCol.direction == 2)
                    {
                        spherePos.z += height * 0.5f;
                        spherePos.z -= i * radius;
                    }

                    Gizmos.DrawSphere(spherePos, radius);
                }
            }
            else
            {
                Gizmos.DrawSphere(Vector3.Scale(transform.lossyScale, capCol.center), radius);
            }

            return;
        }
    }
}
