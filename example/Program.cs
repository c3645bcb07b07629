// The host: what the engine does around the scripts. It registers the scenes, loads the one named by
// the first argument, then reads commands from standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {

	public static void Main(string[] args) {
		Start(args.Length > 0 ? args[0] : "Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
			Do(line);
	}

	public static void Start(string scene) {
		Scenes.Register();
		Engine.Reset();
		Load(scene);
	}

	static void Load(string scene) {
		if (Engine.scenes.ContainsKey(scene)) Engine.Load(scene);
		else Console.WriteLine("no scene " + scene + "; scenes: " + string.Join(", ", Engine.scenes.Keys));
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	public static void Do(string line) {
		string[] w = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try {
			switch (w[0]) {
				case "frames":
					for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
					break;
				case "touch":
					Input.touches.Add(new Touch {
						fingerId = int.Parse(w[1]), phase = Enum.Parse<TouchPhase>(w[2]), position = new Vector2(F(w[3]), F(w[4])),
						deltaPosition = w.Length > 6 ? new Vector2(F(w[5]), F(w[6])) : Vector2.zero });
					break;
				case "mouse":
					Input.mouseDown = w[1] == "down"; Input.mouseHeld = w[1] == "hold"; Input.mouseUp = w[1] == "up";
					Input.mousePosition = new Vector3(F(w[2]), F(w[3]), 0);
					break;
				case "key": Input.keys.Add(Enum.Parse<KeyCode>(w[1])); break;
				case "click": Engine.click = new Vector2(F(w[1]), F(w[2])); break;
				case "tilt": Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3])); break;
				case "gyro": Input.gyro.rotationRate = new Vector3(F(w[1]), F(w[2]), F(w[3])); break;
				case "send":
					Named(w[1]).SendMessage(w[2], w.Length > 3 ? int.Parse(w[3]) : (object)null);
					break;
				case "set":
					GameObject o = Named(w[1]);
					if (o.GetComponent<UIScrollBar>()) o.GetComponent<UIScrollBar>().value = F(w[2]);
					else o.GetComponent<UISlider>().value = F(w[2]);
					break;
				case "scene": Load(w[1]); break;
				case "show":
					foreach (string s in Engine.Show()) Console.WriteLine(s);
					break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		} catch (Exception e) {
			Console.WriteLine("bad command: " + line.Trim() + " (" + e.Message + ")");
		}
	}

	static GameObject Named(string name) =>
		Engine.objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).First();
}
