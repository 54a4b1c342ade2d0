// The host's part, which the engine and the scene would play: builds the objects that the scene holds,
// with the scripts' public fields set, then runs host events from standard input, a line each.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scene once, then runs one command per input line until input ends or Application.Quit
/// sets hasQuit.
/// </summary>
public static class Host {
	public static void Main() {
		Build();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				// Scripts run through reflection, which wraps their exceptions, so the inner
				// message is printed and the next line is read.
				Console.Error.WriteLine((e.InnerException ?? e).Message);
			}
		}
	}

	public static void Build() {
		GameObject cam = Obj("Main Camera", 0, null);
		PalySound sounds = cam.AddComponent<PalySound>();
		// Each public field of PalySound gets an AudioSource on its own child of the camera, named
		// after the field, and Play then prints that name.
		foreach (FieldInfo f in typeof(PalySound).GetFields()) f.SetValue(sounds, Sound(f.Name, cam));

		ChangeScene change = Obj("scenes", 0, null).AddComponent<ChangeScene>();
		// Panels start 10 apart, at x 0, 10 and 20.
		change.SceneObj = new[] { Obj("castlePanel", 0, null), Obj("spacePanel", 10, null), Obj("sweetPanel", 20, null) };
		change.outObj = Obj("out", -10, null);
		change.Sound = Sound("change", null);
		change.sigleSco = new[] { 0, 100, 300 };

		GameObject score = Obj("score", 0, null);
		score.AddComponent<RefScro>();
		score.AddComponent<TextMesh>();

		RefSound icons = Obj("icons", 0, null).AddComponent<RefSound>();
		icons.soundOn = Obj("soundOn", 0, null);
		icons.soundOn.AddComponent<SoundSet>();
		icons.soundOff = Obj("soundOff", 0, null);
		icons.soundOff.AddComponent<SoundSet>();
		icons.helpButton = Obj("help", 0, null);
		icons.helpButton.AddComponent<helpButton>().helpImg = Obj("helpImage", 0, null);
		Find("helpImage").SetActive(false);
		Obj("exit", 0, null).AddComponent<OutButton>();

		button themes = Obj("themes", 0, null).AddComponent<button>();
		themes.chosen = Obj("castle", 0, null);
		themes.next = Obj("space", 0, null);
		themes.third = Obj("sweet", 0, null);

		GameObject holder = Obj("holder", 0, null);
		// The particle hangs under holder, not group, so destroying the ball's group leaves it.
		holder.AddComponent<PlayPar>().particle = Obj("particle", 0, holder).AddComponent<ParticleSystem>();
		GameObject ball = Obj("ball", 5, Obj("group", 0, holder));
		ball.tag = "ball";
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>();
		ball.AddComponent<MoveBall>().pow = 10;
		Obj("ground", 0, null).AddComponent<GroundHit>()._tag = new[] { "ball" };
	}

	static GameObject Obj(string name, float x, GameObject parent) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, 0);
		o.transform.parent = parent?.transform;
		return o;
	}
	static AudioSource Sound(string name, GameObject parent) { return Obj(name, 0, parent).AddComponent<AudioSource>(); }
	/// <summary>
	/// Unlike GameObject.Find, this also returns inactive objects, such as helpImage before it is
	/// shown.
	/// </summary>
	public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }
	/// <summary>
	/// Drops first words at the start and after words at the end: "drag Main Camera 3 4" with 1 and
	/// 2 gives "Main Camera".
	/// </summary>
	static string Name(string[] w, int first, int after) { return string.Join(" ", w.Skip(first).Take(w.Length - first - after)); }

	public static void Run(string line) {
		string[] w = line.Split(' ');
		// An unknown command matches no case and does nothing.
		switch (w[0]) {
		case "frames":
			for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
			break;
		case "click":
			Click(Find(Name(w, 1, 0)));
			break;
		case "drag":
			// Presses at the object's screen point and sends OnMouseDown, then runs three frames:
			// held there, held after moving by the last two words, then released.
			GameObject o = Find(Name(w, 1, 2));
			Input.mousePosition = Camera.main.WorldToScreenPoint(o.transform.position);
			Input.mouseHeld = true;
			Click(o);
			Engine.Frame();
			Input.mousePosition = Input.mousePosition + new Vector3(float.Parse(w[w.Length - 2]), float.Parse(w[w.Length - 1]), 0);
			Engine.Frame();
			Input.mouseHeld = false;
			Engine.Frame();
			break;
		case "gui":
			// GUILayout.Button returns true only for this text, and only during this one frame.
			GUILayout.pressed = Name(w, 1, 0);
			Engine.Frame();
			GUILayout.pressed = null;
			break;
		case "hit":
			// The receiver is one word; the remaining words name the object whose Collider is
			// passed.
			Find(w[1]).SendMessage("OnTriggerEnter", Find(Name(w, 2, 0)).GetComponent<Collider>());
			break;
		case "send":
			Find(Name(w, 1, 1)).SendMessage(w[w.Length - 1]);
			break;
		case "set":
			FieldInfo f = typeof(ApplicationData).GetField(w[1]);
			// Convert.ChangeType parses the text into the field's type, such as "true" into a
			// bool.
			f.SetValue(null, Convert.ChangeType(w[2], f.FieldType));
			break;
		case "show":
			foreach (GameObject g in Engine.objects) Console.WriteLine(g.name + " " + g.activeSelf + " " + g.transform.position);
			foreach (FieldInfo d in typeof(ApplicationData).GetFields()) Console.WriteLine(d.Name + " " + d.GetValue(null));
			Console.WriteLine("score " + Find("score").GetComponent<TextMesh>().text + ", sound " + PlayerPrefs.GetInt("sound", 1));
			break;
		}
	}

	static void Click(GameObject o) {
		// An inactive object gets no OnMouseDown.
		if (o.activeSelf) o.SendMessage("OnMouseDown");
	}
}
