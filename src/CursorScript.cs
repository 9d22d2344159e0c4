/*
 * Shows and spins hoverPlane while the main camera looks straight at this object within 25 units.
 * The ray is tested against this object's own collider only, and hoverPlane is hidden again as
 * soon as the ray misses.
 */
using System;
using UnityEngine;

[Serializable]
public class CursorScript : MonoBehaviour
{
	public GameObject hoverPlane;

	public virtual void Start()
	{
		hoverPlane.GetComponent<Renderer>().enabled = false;
		
	}

	public virtual void Update()
	{
		Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
		RaycastHit hitInfo = default(RaycastHit);
		if (GetComponent<Collider>().Raycast(ray, out hitInfo, 25f))
		{
			Debug.DrawRay(ray.origin, ray.direction * 25f, Color.blue);
			hoverPlane.GetComponent<Renderer>().enabled = true;
			// The rotation is scaled by frame time, so the plane turns at 50 degrees per second
			// whatever the frame rate.
			hoverPlane.transform.Rotate(Vector3.forward, Time.deltaTime * 50f);
		}
		else
		{
			hoverPlane.GetComponent<Renderer>().enabled = false;
		}
	}
}
