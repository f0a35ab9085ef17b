using UnityEngine;

public class Dot : MonoBehaviour
{
	public bool isWinEffect;
	
	//Place on the circle in degrees
	public float angle;
	
	void Update ()
	{
		if (isWinEffect)
		{
			transform.localScale = transform.localScale * (1 + Time.deltaTime);
		}
	}
}
