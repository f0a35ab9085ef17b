/*
 * Turns its object about z by speed degrees a second, but only while the shared screenName is
 * "GamePlay".
 */
using UnityEngine;

public class CircleSpeedManager : MonoBehaviour
{
	public static string screenName;
	
	//Degrees a second
	public float speed;
	
	void Update ()
	{
		if (screenName == "GamePlay")
		{
			transform.Rotate(0, 0, speed * Time.deltaTime);
		}
	}
}
