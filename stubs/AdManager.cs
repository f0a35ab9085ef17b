// Stand-in for the ad service: counts its calls and prints a line for each; no ad is shown.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public int Ad_Frequency = 3;
	public int shown, requested;

	public void Show_Ad_Selection()
	{
		shown++;
		System.Console.WriteLine("ad shown");
	}

	public void Request_Ad_Selection()
	{
		requested++;
		System.Console.WriteLine("ad requested");
	}
}
