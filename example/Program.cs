// The start: the host's part, as the Unity player loading the scene and passing on the player's taps and keys.
using System;
using System.Linq;
using UnityEngine;

// The loop reads commands until input ends or Application.Quit sets hasQuit, and prints one status
// line per command.
var scene = new Scene();
for (string command; !Application.hasQuit && (command = Console.ReadLine()) != null;)
	Console.WriteLine(scene.Run(command));

public class Scene
{
	public Menu menu;
	public PopUpManager popUp;
	public AdManager ads;
	public AudioSource music;

	/// <summary>
	/// Player.Reset must come first, so objects and invokes left by an earlier Scene are dropped.
	/// Each Add runs Awake at once, which is why AudioManager's AudioSource can be read straight
	/// back.
	/// </summary>
	public Scene()
	{
		Player.Reset();
		music = Add<AudioManager>().GetComponent<AudioSource>();
		MonoBehaviour[] scripts = { menu = Add<Menu>(), popUp = Add<PopUpManager>(), ads = Add<AdManager>(), Add<levelManager>(), Add<CameraEffects>(), Add<CircleSpeedManager>() };
		// Every public instance field still null gets the first script that fits its type, or else
		// a new object named after the field, so levelManager._menu receives menu and _circle
		// receives the CircleSpeedManager.
		foreach (var s in scripts)
			foreach (var f in s.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(s) == null))
				f.SetValue(s, scripts.FirstOrDefault(f.FieldType.IsInstanceOfType) ?? Make(f.FieldType, f.Name));
		(menu.winColor, menu.looseColor, menu.yellowDefaultColor) = (new(0, 255, 0, 255), new(255, 0, 0, 255), new(255, 255, 0, 255));
		popUp.gameObject.SetActive(false);
		// Disabled until setZoom, because otherwise its Update would report a lost game one second
		// in.
		menu._cameraEffect.enabled = false;
		// The first frame runs Start and then Update on every active, enabled script.
		Player.Frame();
	}

	static T Add<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

	static object Make(Type type, string name)
	{
		var g = new GameObject(name);
		// A field gets the new object itself, its transform, a bare AudioClip, or a new component
		// of the field's type.
		return type == typeof(GameObject) ? g : type == typeof(Transform) ? g.transform : type == typeof(AudioClip) ? new AudioClip() : g.AddComponent(type);
	}

	/// <summary>
	/// Only the first word picks a button; other words such as "wait" just let time pass.
	/// </summary>
	public string Run(string command)
	{
		switch (command.Split(' ')[0])
		{
			case "play": menu.PlayButton(); break;
			case "restart": menu.RestartButton(); break;
			case "music": menu.MusicONOFF(); break;
			case "select": menu.SelectLevelButton(); break;
			// For "level 6", Substring(5) leaves " 6", which is trimmed to "6"; a bare "level"
			// gives "".
			case "level": popUp._input.value = command.Substring(5).Trim(); popUp.SelectLevelOk(); break;
			case "rate": menu.RateButton(); break;
			case "yes": popUp.QuitYesButton(); break;
			case "no": popUp.DisablePopUp(); break;
			case "resume": Player.Pause(false); break;
		}
		// Tap and back are seen only in the first of 60 frames, one second at 1/60, so a tap
		// counts once.
		Player.Frame(command == "tap", command == "back");
		for (int i = 1; i < 60; i++)
			Player.Frame();
		// Gameplay is checked first, then the title; any other state is read as game over.
		string line = menu.GamePlayParent.activeSelf ? $"play: {menu.gamePlayLevelNumberLabel.text}, dots below {menu.queueObjectDown.childCount}, above {menu.queueObjectUp.childCount}, on the circle {menu._levelManager._circle.transform.childCount}"
			: menu.TitleScreen.activeSelf ? $"title: {menu.playLevelNumber.text}, music {menu.MusicLabel.text}" + (music.isPlaying ? " (playing)" : "")
			: $"game over: {menu.levelGameOverLabel.text}, {menu.wonLooseLabel.text} {menu.retryLabel.text}";
		// Newlines in the pop-up text are flattened so the status stays on one line.
		return popUp.gameObject.activeSelf ? line + " | pop-up: " + popUp.mainMessege.text.Replace("\n", " ") : line;
	}
}
