/*
 * Moves the camera to a given point at half its depth, holds it there for one second, then puts it
 * back, disables itself and reports a lost game to the menu.
 */
using UnityEngine;

public class CameraEffects : MonoBehaviour
{
	public Menu _menu;
	
	Vector3 startPosition;
	float zoomTime;
	
	public void setZoom(Vector3 zoomPos)
	{
		startPosition = transform.localPosition;
		transform.localPosition = new Vector3(zoomPos.x, zoomPos.y, startPosition.z / 2);
		zoomTime = Time.time;
		enabled = true;
	}
	
	void Update ()
	{
		if (Time.time - zoomTime >= 1f)
		{
			transform.localPosition = startPosition;
			enabled = false;
			_menu.GameOver(false);
		}
	}
}
