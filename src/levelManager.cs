/*
 * Sets up a level, fires dots on taps and stores the level reached. StartGame reads the saved
 * level, sets the circle's speed and fills both queues. Each tap in gameplay moves the first dot
 * of the fuller queue onto the circle, or loses the game if that dot would land within 15 degrees
 * of a dot already there.
 */
using UnityEngine;

public class levelManager : MonoBehaviour
{
	public Menu _menu;
	public CircleSpeedManager _circle;
	
	public void StartGame()
	{
		int level = PlayerPrefs.GetInt("LevelNumber", 1);
		
		//All levels completed
		if (level > 100)
		{
			_menu._popUpManager.EnablePopUp(3);
			return;
		}
		
		// Level 1 gives 62 degrees a second and 2 dots in each queue; level 20 gives 100 degrees
		// and 3 dots.
		_circle.speed = 60 + 2 * level;
		for (int i = 0; i < 2 + level / 20; i++)
		{
			AddDot(_menu.queueObjectDown);
			AddDot(_menu.queueObjectUp);
		}
	}
	
	void AddDot(Transform queue)
	{
		GameObject dot = new GameObject("Dot");
		dot.tag = "Circle";
		dot.AddComponent<Dot>();
		dot.transform.parent = queue;
	}
	
	void Update ()
	{
		// Taps are ignored while the zoom runs, so a lost game cannot take more shots.
		if (CircleSpeedManager.screenName != "GamePlay" || _menu._cameraEffect.enabled || !Input.GetMouseButtonDown(0)) return;
		
		//Shoot from the fuller queue, below on a tie
		bool down = _menu.queueObjectDown.childCount >= _menu.queueObjectUp.childCount;
		Transform queue = down ? _menu.queueObjectDown : _menu.queueObjectUp;
		if (queue.childCount == 0) return;
		
		Transform circle = _circle.transform;
		Dot dot = queue.GetChild(0).GetComponent<Dot>();
		// The angle is measured in the circle's own frame: a dot fired from below while the circle
		// stands at 30 degrees gets 240.
		dot.angle = (down ? 270 : 90) - circle.localEulerAngles.z;
		
		for (int i = 0; i < circle.childCount; i++)
		{
			// DeltaAngle gives the shortest signed gap, so 350 and 5 are 15 apart and do not
			// collide, while 350 and 4 do.
			if (Mathf.Abs(Mathf.DeltaAngle(dot.angle, circle.GetChild(i).GetComponent<Dot>().angle)) < 15)
			{
				_menu.loseTheGame(new Vector3(0, down ? -2 : 2, 0));
				return;
			}
		}
		
		dot.transform.parent = circle;
		_menu.CheckForWin();
	}
	
	public void StopInvoke()
	{
		CancelInvoke();
	}
	
	public void IncreaseLevelNumber()
	{
		PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber", 1) + 1);
	}
}
