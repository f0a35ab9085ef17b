using UnityEngine;

public class PopUpManager : MonoBehaviour
{
	//Label
	public UILabel mainMessege;
	
	//GameObject
	public GameObject rateObject;
	public GameObject quitObject;
	public GameObject selectLevelObject;
	
	//Input
	public UIInput _input;
	
	//Menu
	public Menu _menu;
	
	
	// Use this for initialization
	void Start ()
	{
	}
	
	#region ButtonMethods
	
	public void EnablePopUp(int caseNumber)
	{
		gameObject.SetActive(true);
		switch(caseNumber)
		{
			case 0:
				mainMessege.text = "ARE YOU SURE YOU\nWANT TO QUIT ?";
				quitObject.SetActive(true);
				rateObject.SetActive(false);
				selectLevelObject.SetActive(false);
				break;
			case 1:
				mainMessege.text = "SELECT THE LEVEL BETWEEN\n1 to " + PlayerPrefs.GetInt("HighLevelNumber", 1) + ".";
				_input.value = string.Empty;
				quitObject.SetActive(false);
				rateObject.SetActive(false);
				selectLevelObject.SetActive(true);
				break;
			case 2:
				mainMessege.text = "ENJOYING GAME.\nGIVE US YOUR PRECIOUS REVIEW.";
				quitObject.SetActive(false);
				rateObject.SetActive(true);
				selectLevelObject.SetActive(false);
				break;
			case  3:
				mainMessege.text = "CONGRATULATIONS. YOU HAVE\nCOMPLETED ALL THE LEVELS.\nSELECT THE LEVEL BETWEEN\n1 to " + PlayerPrefs.GetInt("HighLevelNumber", 1) + " TO PLAY AGAIN";
				_input.value = string.Empty;
				quitObject.SetActive(false);
				rateObject.SetActive(false);
				selectLevelObject.SetActive(true);
				break;
		}
	}
	
	public void DisablePopUp()
	{
		gameObject.SetActive(false);

		#if UNITY_ANDROID
			DisableSystemUI.DisableNavUI();
		#endif
	}
	
	public void QuitYesButton()
	{
		Application.Quit();
	}
	
	public void RateButton()
	{
		DisablePopUp();
		PlayerPrefs.SetInt("Review", 1);
		Application.OpenURL("market://details?id=com.TorbeRen.Dots2");
	}
	
	public void SelectLevelOk()
	{
		if (_input.value != string.Empty && PlayerPrefs.GetInt("HighLevelNumber", 1) >= System.Convert.ToInt32(_input.value) && System.Convert.ToInt32(_input.value) > 0)
		{
			PlayerPrefs.SetInt("LevelNumber", System.Convert.ToInt32(_input.value));
			DisablePopUp();
			_menu.setLabelsLevelNumber();
		}
		else
		{
			_input.value = string.Empty;
		}
	}
	
	#endregion
}
