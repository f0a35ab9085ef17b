using UnityEngine;

public static class DisableSystemUI
{
	//Hides Android's navigation bar
	public static void DisableNavUI()
	{
		Screen.fullScreen = true;
	}
}
