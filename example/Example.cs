// The engine's part, played in code: builds the scene that the scripts look up by name (in place of a Unity
// scene file), reads mouse actions from standard input and prints what the screen shows.
using UnityEngine;

public static class Example
{
	public static void Main()
	{
		Load();
		Show();
		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
				Click(x, y);
			else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
				Wait(seconds);
			else
				System.Console.WriteLine("usage: click X Y | wait S");
			Show();
		}
	}

	// a new scene, run for its first frame
	public static void Load()
	{
		Engine.Clear();
		GameObject camera = Make("Main Camera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		for (int i = 0; i < 3; i++)
			camera.AddComponent<AudioSource>();//music, fire, destroy
		camera.AddComponent<Weapon>();
		Make("Pointer", Make("hand and gun", null, 0, -2, -9), 0, -2, -9).AddComponent<LineRenderer>();
		GameObject ui = Make("UI", null);
		ui.AddComponent<UIManager>();
		Make("Start", Make("StartUI", ui), 0, 0, 0, 1).AddComponent<GameStart>();
		GameObject game = Make("GameUI", ui);
		Make("GameScore", game).AddComponent<GUIText>();
		Make("GameTime", game).AddComponent<GUIText>();
		GameObject end = Make("EndUI", ui);
		Make("GameFinalScore", end).AddComponent<GUIText>();
		Make("GameHighestScore", end).AddComponent<GUIText>();
		Make("Restart", end, 0, 0, 0, 1).AddComponent<GameRestart>();
		//the disc template stays out of play below an inactive object
		GameObject templates = Make("Templates", null);
		templates.SetActive(false);
		GameObject disc = Make("Disc", templates);
		Make("Disc piece", disc, -0.3f, 0, 0, 0.3f).tag = "Target";
		Make("Disc piece", disc, 0.3f, 0, 0, 0.3f).tag = "Target";
		Make("Target Set", null).AddComponent<FeiPanManage>().target = disc;
		Make("Scenery", null, 0, 0, 100, 80);
		Engine.Frame(0.02f);
	}

	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0, float radius = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.SetParent(parent?.transform);
		o.transform.position = new Vector3(x, y, z);
		if (radius > 0)
			o.AddComponent<Collider>().radius = radius;
		return o;
	}

	// the mouse to screen point x y, the left button down for one frame
	public static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.leftButtonDown = true;
		Engine.Frame(0.02f);
		Input.leftButtonDown = false;
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)System.MathF.Round(seconds * 50); i > 0; i--)
			Engine.Frame(0.02f);
	}

	// the texts shown, and what can be clicked
	static void Show()
	{
		foreach (GUIText text in Object.FindObjectsOfType<GUIText>())
			System.Console.WriteLine(text.gameObject.name + ": " + text.text);
		foreach (Collider collider in Object.FindObjectsOfType<Collider>())
			System.Console.WriteLine(collider.gameObject.name + " at " + collider.transform.position);
		System.Console.WriteLine();
	}
}
