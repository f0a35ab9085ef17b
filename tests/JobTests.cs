/*
 * xUnit tests drive a fresh Scene with text commands and compare the status lines it prints,
 * together with PlayerPrefs and stub state. Each test clears PlayerPrefs and builds a new Scene,
 * which resets the stub's objects and invokes. Static state such as Time.time, Screen.fullScreen
 * and Application.hasQuit carries over from one test to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each job, played through the Scene; one class, so none run in parallel.
public class JobTests
{
	/// <summary>
	/// Level1 expects 2 dots in each queue, as StartGame gives for level 1.
	/// </summary>
	const string Title = "title: LEVEL : 1, music ON (playing)", Level1 = "play: L1, dots below 2, above 2, on the circle 0";
	/// <summary>
	/// The fourth tap lands on a dot, as DotOnDotLosesAfterZoom shows, and "wait" lets the
	/// one-second zoom end in game over.
	/// </summary>
	static readonly string[] Lose = { "play", "tap", "tap", "tap", "tap", "wait" };
	readonly Scene scene;

	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		scene = new Scene();
	}

	/// <summary>
	/// ToArray runs every command in order before the last status line is taken.
	/// </summary>
	string Play(params string[] commands) => commands.Select(scene.Run).ToArray()[^1];

	[Fact]
	public void Start()
	{
		Assert.Equal(Title, Play("wait"));
		Assert.Equal((60, SleepTimeout.NeverSleep), (Application.targetFrameRate, Screen.sleepTimeout));
	}

	[Fact]
	public void PlayShowsTheDots()
	{
		Assert.Equal(Level1, Play("play"));
	}

	[Fact]
	public void Restart()
	{
		Assert.Equal(Level1, Play("play", "tap", "restart"));
	}

	[Fact]
	public void LastTapWins()
	{
		Assert.Equal("play: L1, dots below 1, above 2, on the circle 1", Play("play", "tap"));
		var dot = GameObject.FindGameObjectsWithTag("Circle")[0];
		Assert.Equal("game over: LEVEL : 1, SUCCESS! NEXT LEVEL...", Play("tap", "wait", "tap", "tap"));
		Assert.True(dot.transform.localScale.x > 1);
		// A win raises both the level and the high level from 1 to 2.
		Assert.Equal((2, 2), (PlayerPrefs.GetInt("LevelNumber"), PlayerPrefs.GetInt("HighLevelNumber")));
	}

	[Fact]
	public void DotOnDotLosesAfterZoom()
	{
		Assert.Equal("play: L1, dots below 0, above 1, on the circle 3", Play("play", "tap", "tap", "tap", "tap"));
		// The losing shot came from above, so the zoom went to y 2.
		Assert.Equal(2, scene.menu._cameraEffect.transform.localPosition.y);
		// A back press during the zoom leaves the screen on gameplay.
		Player.Frame(back: true);
		Assert.Equal("GamePlay", CircleSpeedManager.screenName);
		Assert.Equal("game over: LEVEL : 1, FAIL! RETRY LEVEL...", Play("wait"));
	}

	[Fact]
	public void MusicSwitch()
	{
		Assert.Equal("title: LEVEL : 1, music OFF", Play("music"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal(Title, Play("music"));
	}

	[Fact]
	public void SelectLevel()
	{
		PlayerPrefs.SetInt("HighLevelNumber", 5);
		Assert.Contains("pop-up: SELECT", Play("select", "level", "level 6"));
		// Asking for 6 with a high level of 5 keeps the pop-up open and empties the input, while 3
		// is then accepted.
		Assert.Equal("", scene.popUp._input.value);
		Assert.Equal("title: LEVEL : 3, music ON (playing)", Play("level 3"));
	}

	[Fact]
	public void Rate()
	{
		Assert.Equal(Title, Play("select", "rate"));
		Assert.Equal(1, PlayerPrefs.GetInt("Review"));
		Assert.StartsWith("market://details?id=", Application.openedURL);
	}

	[Fact]
	public void AdsAndReviewAfterGames()
	{
		Play(Lose.Concat(Lose).Concat(Lose).ToArray());
		// After three lost games, one ad has been shown and none requested; the request comes only
		// after another wait.
		Assert.Equal((1, 0), (scene.ads.shown, scene.ads.requested));
		Play("wait");
		Assert.Equal(1, scene.ads.requested);
		// Setting the counter just before a lost game lets one game decide whether a review prompt
		// appears; after "rate", none appears.
		scene.menu.gameCounter = 14;
		Assert.Contains("REVIEW", Play(Lose));
		scene.menu.gameCounter = 29;
		Assert.DoesNotContain("REVIEW", Play(Lose.Prepend("rate").ToArray()));
	}

	[Fact]
	public void BackKey()
	{
		Assert.Contains("QUIT", Play("back"));
		Assert.Equal(Title, Play("back"));
		Assert.Equal(Title, Play("play", "tap", "back"));
		// Going back from gameplay removes every dot tagged "Circle".
		Assert.Empty(GameObject.FindGameObjectsWithTag("Circle"));
		Assert.Equal(Title, Play(Lose.Append("back").ToArray()));
	}

	[Fact]
	public void Quit()
	{
		Play("back", "yes");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void AllLevelsDone()
	{
		PlayerPrefs.SetInt("LevelNumber", 100);
		PlayerPrefs.SetInt("HighLevelNumber", 100);
		// A win at level 100 stores 101, so the next play takes StartGame's branch for levels
		// above 100.
		scene.menu.GameOver(true);
		Assert.Equal((101, 100), (PlayerPrefs.GetInt("LevelNumber"), PlayerPrefs.GetInt("HighLevelNumber")));
		Assert.Contains("CONGRATULATIONS", Play("play"));
	}

	[Fact]
	public void NavigationBarHidden()
	{
		// fullScreen is cleared first, so the asserts show that resuming and closing the pop-up
		// each set it again.
		Screen.fullScreen = false;
		Play("resume");
		Assert.True(Screen.fullScreen);
		Screen.fullScreen = false;
		Play("select", "no");
		Assert.True(Screen.fullScreen);
	}
}
