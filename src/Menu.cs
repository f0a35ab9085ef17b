using UnityEngine;

public class Menu : MonoBehaviour
{
	public levelManager _levelManager;
	
	//Animation Objects
	public Transform queueObjectDown;
	public Transform queueObjectUp;
	
	//Screens GameObject
	public GameObject GamePlayParent, MenuParent;
	public GameObject TitleScreen;
	public GameObject GameOverScreen;
	
	//Scripts
	public PopUpManager _popUpManager;
	public CameraEffects _cameraEffect;
	
	//GameOverLabels
	public UILabel levelGameOverLabel;
	public UILabel playLevelNumber;
	public UILabel gamePlayLevelNumberLabel;
	public UILabel wonLooseLabel;
	public UILabel retryLabel;
	
	//Color's
	public Color32 winColor;
	public Color32 looseColor;
	public Color32 yellowDefaultColor;
	
	//GamePlay Background
	public TweenColor _gamePlayBG;
	
	//Background Music
	public AudioClip mainMusic;
	
	//MusicLabel On or Off
	public UILabel MusicLabel;
	
	public int gameCounter = 0;
	public AdManager _adManager;
	
	public void Activate()
	{
		gameObject.SetActive(true);
	}
	
	void Awake()
	{
		Application.targetFrameRate = 60;
		PlayerPrefs.SetInt("ArcadeNumber", 2);
	}
	
	// Use this for initialization
	void Start ()
	{
		CircleSpeedManager.screenName = "FirstScreen";
		DecideWhatToShow();
		
		if (PlayerPrefs.GetInt("Music", 1) == 1 && mainMusic)
		{
			MusicLabel.text = "ON";
			AudioManager.SetClip(mainMusic);
			AudioManager.PlayMusic();
		}
		else
		{
			MusicLabel.text = "OFF";
		}
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public void PlayButton()
	{
		gameCounter += 1;
		
		ChangeGamePlayBGColor(1, yellowDefaultColor, yellowDefaultColor);
		MenuParent.transform.localPosition = new Vector3(1000, 0, 0);
		GamePlayParent.SetActive(true);
		CircleSpeedManager.screenName = "GamePlay";
		_levelManager.StartGame();
	}
	
	public void RestartButton()
	{
		DestoryBalls();
		PlayButton();
	}
	
	void ChangeGamePlayBGColor(int factor, Color32 From, Color32 To)
	{
		_gamePlayBG.tweenFactor = factor;
		_gamePlayBG.from = From;
		_gamePlayBG.to = To;
		_gamePlayBG.enabled = true;
	}
	
	public void MusicONOFF()
	{
		if (PlayerPrefs.GetInt("Music", 1) == 0)
		{
			PlayerPrefs.SetInt("Music", 1);
			MusicLabel.text = "ON";
			AudioManager.SetClip(mainMusic);
			AudioManager.PlayMusic();
		}
		else
		{
			MusicLabel.text = "OFF";
			AudioManager.StopMusic();
			PlayerPrefs.SetInt("Music", 0);
		}
	}
	
	public void SelectLevelButton()
	{
		_popUpManager.EnablePopUp(1);
	}
	
	public void RateButton()
	{
		_popUpManager.RateButton();
	}
	
	public void CheckForWin()
	{
		if (queueObjectDown.childCount == 0 && queueObjectUp.childCount == 0)
		{
			WinTheGame();
		}
	}
	
	public void WinTheGame()
	{
		ChangeGamePlayBGColor(0, yellowDefaultColor, winColor);
		
		WinBallEffectStart();
		
		_levelManager.StopInvoke();
		
		Invoke("InvokeGameWin", 0.5f);
	}
	
	void InvokeGameWin()
	{
		GameOver(true);
	}
	
	public void loseTheGame(Vector3 zoomPos)
	{
		_levelManager.StopInvoke();
		
		//Zoom IN
		_cameraEffect.setZoom(zoomPos);
		
		ChangeGamePlayBGColor(0, yellowDefaultColor, looseColor);
	}
	
	public void GameOver(bool isReallyWin)
	{
		CircleSpeedManager.screenName = "GameOver";
		
		DestoryBalls();
		
		DecideWhatToShow();
		
		if (isReallyWin) // Win Game
		{
			levelGameOverLabel.text = "LEVEL : " + PlayerPrefs.GetInt("LevelNumber", 1).ToString();

			if (PlayerPrefs.GetInt("LevelNumber", 1) <= 100)
			{
				_levelManager.IncreaseLevelNumber();
			}
			setLabelsLevelNumber();

			//Change Labels
			wonLooseLabel.text = "SUCCESS!";
			retryLabel.text = "NEXT LEVEL...";
			
			//Change Colors
			levelGameOverLabel.color = winColor;
			wonLooseLabel.color = winColor;
			retryLabel.color = winColor;
			
			//If highest level then save
			if (PlayerPrefs.GetInt("HighLevelNumber", 1) <= PlayerPrefs.GetInt("LevelNumber", 1) && PlayerPrefs.GetInt("LevelNumber", 1) <= 100)
			{
				PlayerPrefs.SetInt("HighLevelNumber", PlayerPrefs.GetInt("LevelNumber", 1));
			}
		}
		else // Loose Game
		{
			levelGameOverLabel.text = "LEVEL : " + PlayerPrefs.GetInt("LevelNumber", 1).ToString();
			setLabelsLevelNumber();

			//Change Labels
			wonLooseLabel.text = "FAIL!";
			retryLabel.text = "RETRY LEVEL...";
			
			//Change Colors
			levelGameOverLabel.color = looseColor;
			wonLooseLabel.color = looseColor;
			retryLabel.color = looseColor;
		}
		
		if (gameCounter % _adManager.Ad_Frequency == 0)
		{
			ShowAd();
		}
		
		if (gameCounter % 15 == 0 && PlayerPrefs.GetInt("Review", 0) == 0)
		{
			_popUpManager.EnablePopUp(2);
		}
	}
	
	void ShowAd()
	{
		_adManager.Show_Ad_Selection();
		
		Invoke("RequestInterstial", 1f);
	}
	
	void RequestInterstial()
	{
		_adManager.Request_Ad_Selection();
	}
	
	void WinBallEffectStart()
	{
		GameObject[] gameObj = GameObject.FindGameObjectsWithTag("Circle");

		for (int i = 0; i < gameObj.Length; i++)
		{
			gameObj[i].GetComponent<Dot>().isWinEffect = true;
		}
	}
	
	void DestoryBalls()
	{
		GameObject[] gameObj = GameObject.FindGameObjectsWithTag("Circle");

		for (int i = 0; i < gameObj.Length; i++)
		{
			Destroy(gameObj[i]);
		}
	}
	
	#region DynamicCall
	void DecideWhatToShow()
	{
		switch(CircleSpeedManager.screenName)
		{
			case "FirstScreen":
				MenuParent.transform.localPosition = new Vector3(0, 0, 0);
				GamePlayParent.SetActive(false);
				TitleScreen.SetActive(true);
				GameOverScreen.SetActive(false);
				setLabelsLevelNumber();
				break;
				
			case "GamePlay":
				break;
				
			case "GameOver":
				MenuParent.transform.localPosition = new Vector3(0, 0, 0);
				GamePlayParent.SetActive(false);
				TitleScreen.SetActive(false);
				GameOverScreen.SetActive(true);
				break;
		}
	}
	
	void BackButton()
	{
		if (_cameraEffect.enabled) return;
		
		if (_popUpManager.gameObject.activeSelf)
		{
			_popUpManager.DisablePopUp();
			return;
		}
		
		switch(CircleSpeedManager.screenName)
		{
			case "FirstScreen":
				_popUpManager.EnablePopUp(0);
				break;
				
			case "GamePlay":
				DestoryBalls();
				CircleSpeedManager.screenName = "FirstScreen";
				DecideWhatToShow();
				break;
				
			case "GameOver":
				CircleSpeedManager.screenName = "FirstScreen";
				DecideWhatToShow();
				break;
		}
	}
	
	#endregion
	
	public void setLabelsLevelNumber()
	{
		playLevelNumber.text = "LEVEL : " + PlayerPrefs.GetInt("LevelNumber", 1).ToString();
		gamePlayLevelNumberLabel.text = "L" + PlayerPrefs.GetInt("LevelNumber", 1).ToString();
	}
	
	#region MonosCallReciver
	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			BackButton();
		}
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus == false)
		{
			#if UNITY_ANDROID
				DisableSystemUI.DisableNavUI();
			#endif
		}
	}
	#endregion
}
