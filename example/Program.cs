// The engine's part for the game's one scene: builds Level_01 as its inspector sets it, then turns
// typed lines into frames, keys, button presses and settings.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Level_01
{
	/// <summary>
	/// One frame's length at AppConfig.TargetFrameRateIOS frames per second; every frame the host
	/// runs, including those a wait asks for, advances Time by this much.
	/// </summary>
	public static readonly float FrameTime = 1f / AppConfig.TargetFrameRateIOS;

	/// <summary>
	/// Registered as the Level_01 builder and run inside SceneManager.LoadScene once every old
	/// object is gone. Each AddComponent runs Awake at once, so fields set right after it are in
	/// place before any Start, which waits for the first Engine.Frame.
	/// </summary>
	public static void Build()
	{
		new GameObject("Config").AddComponent<LoadGameConfigDB>();

		GameObject player = new GameObject("Player");
		GameObject game = new GameObject("Game");
		game.AddComponent<GameController>().CurrentPlayer = player;
		game.AddComponent<CreatOtherElement>();

		GameObject audio = new GameObject("Audio");
		HandleSystemCommonEvent handler = audio.AddComponent<HandleSystemCommonEvent>();
		// Two AudioSources on one object: the first becomes the music source and the second the
		// sound source, and the ad manager gets the music one.
		handler.AudioSourceMusic = audio.AddComponent<AudioSource>();
		handler.AudioSourceSound = audio.AddComponent<AudioSource>();

		new GameObject("Ads").AddComponent<FyberUIManger>().m_bgMusic = handler.AudioSourceMusic;

		GameObject shop = new GameObject("Shop");
		// m_TextGold has to be set before the first frame, because Panel_Shop's Start writes the
		// coin count into it.
		shop.AddComponent<Panel_Shop>().m_TextGold = shop.AddComponent<Text>();

		GameObject big = new GameObject("Big");
		big.transform.position = new Vector3(12, 6, 0);
		big.AddComponent<GameElement>().elementType = GameElementType.Big;

		GameObject coin = new GameObject("SpecailCoin");
		coin.transform.position = new Vector3(0, 13, 0);
		coin.AddComponent<GameElement>().elementType = GameElementType.SpecailCoin;
	}

	/// <summary>Registers and loads the scene, then runs its first frame.</summary>
	public static void Start()
	{
		// The builder must be registered first, since LoadScene looks the name up and throws for
		// an unknown one; the frame afterwards runs every Start once.
		Engine.RegisterScene("Level_01", Build);
		SceneManager.LoadScene("Level_01");
		Engine.Frame(FrameTime);
	}
}

public static class Program
{
	const string Usage = "usage: key F1..F7 | button N | click OBJECT METHOD | setting music|sound 0|1 | wait S | show | quit";

	public static void Main()
	{
		Level_01.Start();
		Console.WriteLine(Usage);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// Runs of spaces give no empty words, and a blank line gives none at all, so Run
			// rejects it and the usage is printed with no frame run.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// One frame follows each accepted command unless Run changes the count: wait sets it,
			// and show sets it to zero.
			int frames = 1;
			if (!Run(words, ref frames))
			{
				Console.WriteLine(Usage);
				continue;
			}
			for (int i = 0; i < frames; i++)
			{
				Engine.Frame(Level_01.FrameTime);
			}
		}
	}

	static bool Run(string[] words, ref int frames)
	{
		string command = words.Length > 0 ? words[0] : "";
		int n;
		// Enum.TryParse also takes numbers, so key 3 presses F4 while IsDefined turns away key 9;
		// names must match in case.
		if (command == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key))
		{
			Engine.PressKey(key);
		}
		else if (command == "button" && words.Length == 2 && int.TryParse(words[1], out n))
		{
			SendCommonEvent.Instance.Send_GameUIEvent(new UIParameterInfo { ButtonCMD = n });
		}
		else if (command == "click" && words.Length == 3)
		{
			// The first object with that name, then its first component with a public
			// parameterless method of that name; an unknown object or method gives false.
			GameObject go = Engine.Objects.FirstOrDefault(o => o.name == words[1]);
			var target = (go?.GetComponents<MonoBehaviour>() ?? new MonoBehaviour[0])
				.Select(component => (component, method: component.GetType().GetMethod(words[2], Type.EmptyTypes)))
				.FirstOrDefault(pair => pair.method != null);
			if (target.method == null)
			{
				return false;
			}
			target.method.Invoke(target.component, null);
		}
		else if (command == "setting" && words.Length == 3 && int.TryParse(words[2], out n) && (words[1] == "music" || words[1] == "sound"))
		{
			if (words[1] == "music")
			{
				PlayerAccountDB.SetSettingMusic(n);
				SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Music);
			}
			else
			{
				PlayerAccountDB.SetSettingSound(n);
				SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Sound);
			}
		}
		else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds) && seconds >= 0)
		{
			// Rounded to whole frames, halves to even: at a rate of 30, wait 0.5 gives 15 frames
			// and wait 0.01 gives 0.
			frames = (int)Math.Round(seconds * AppConfig.TargetFrameRateIOS);
		}
		else if (command == "show" && words.Length == 1)
		{
			Show();
			frames = 0;
		}
		else
		{
			return false;
		}
		return true;
	}

	static void Show()
	{
		foreach (GameObject go in Engine.Objects)
		{
			string parts = "";
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c is AudioSource source)
				{
					parts += " AudioSource " + (source.enabled ? "on" : "off");
				}
				else if (c is Text text)
				{
					parts += " Text \"" + text.text + "\"";
				}
				else if (c is GameElement element)
				{
					parts += " GameElement " + element.elementType;
				}
			}
			Console.WriteLine(go.name + " " + go.transform.position + parts);
		}
	}
}
