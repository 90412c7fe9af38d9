// The start: it does the engine's part. It loads the scene in code, plays the input lines read from
// standard input and prints what happened after each.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Play and Report look up objects by name in the scene that Load builds, so Load must run first.
/// </summary>
public static class Game {

	/// <summary>
	/// Kept because GameObject.Find skips inactive objects, and Report reads the launch's height
	/// and state while it is hidden.
	/// </summary>
	static GameObject launch;

	// The argument names the shooter: FlickScript (the default), FlickShoot or FlickShootForTest.
	static void Main (string[] args)
	{
		Load (args.Length > 0 ? args[0] : "FlickScript");
		for (string line; (line = Console.ReadLine ()) != null; )
			if (line.Trim () != "")
				Console.WriteLine (Play (line));
	}

	public static void Load (string shooter)
	{
		// Must come first: each new GameObject adds itself to Host.scene, which Reset clears along
		// with time and input, so Load can run again.
		Host.Reset ();
		// Camera maps pixels against these sizes, so the point 320,240 is the screen's centre.
		Screen.width = 640;
		Screen.height = 480;
		GameObject cam = Make ("Main Camera", new Vector3 (0f, 1f, -10f));
		cam.AddComponent<Camera> ();
		cam.AddComponent<FollowCamera> ();
		GameObject source = Make ("source", new Vector3 (0f, 0f, -5f));
		// Where the lower middle of the screen looks.
		launch = Make ("launch", new Vector3 (0f, 0f, -7f));
		launch.AddComponent<SphereCollider> ();
		launch.AddComponent<Float> ();
		Make ("Gesture", Vector3.zero).AddComponent<Gesture> ();
		// The prefabs. A flick of half the screen's height takes the ball to the cans in about a second.
		GameObject ball = Make ("ball", Vector3.zero);
		ball.tag = "ball";
		ball.AddComponent<SphereCollider> ();
		// Each step of Ball's ballforce changes the velocity by ballforce times 0.0002, which is
		// 0.02 over this mass.
		ball.AddComponent<Rigidbody> ().mass = 100f;
		ball.AddComponent<Ball> ();
		// Find, Tick and physics skip inactive prefabs; Instantiate's copies are new GameObjects
		// and start active.
		ball.SetActive (false);
		GameObject bomb = Make ("bomb", Vector3.zero);
		bomb.AddComponent<ParticleSystem> ();
		bomb.SetActive (false);
		for (int i = 0; i < 3; i++) {
			GameObject can = Make ("can", new Vector3 (2f * i - 2f, 0f, 10f));
			can.AddComponent<CanRedObject> ().bombPS = bomb.GetComponent<ParticleSystem> ();
			can.AddComponent<AudioSource> ();
			can.AddComponent<Rigidbody> ();
			can.AddComponent<SphereCollider> ();
		}
		Make ("Exit", Vector3.zero).AddComponent<Exit> ();
		Make ("Menu", Vector3.zero).AddComponent<ExitButtonEvents> ();
		GameObject manager = Make ("GameManager", Vector3.zero);
		manager.AddComponent<GameManager> ().ballnum = 5;
		manager.GetComponent<GameManager> ().cannum = 3;
		manager.AddComponent<AudioSource> ();
		manager.AddComponent<FPSDisplay> ();
		if (shooter == "FlickShootForTest")
			manager.AddComponent<GameManagerForTest> ();
		// The shooter name must match a type in the assembly that holds FlickScript.
		Component script = manager.AddComponent (typeof (FlickScript).Assembly.GetType (shooter));
		// Set after the shooter exists but before the first frame runs its Start; the
		// null-conditional skips fields its class lacks.
		foreach ((string field, object value) in new (string, object)[] { ("source", source.transform), ("launch", launch), ("camobject", cam), ("shootObject", new GameObject[] { ball }) })
			script.GetType ().GetField (field)?.SetValue (script, value);
	}

	static GameObject Make (string name, Vector3 position)
	{
		GameObject go = new GameObject (name);
		go.transform.position = position;
		return go;
	}

	// drag X,Y ... | touch X,Y ... | wait S | click exit | click menu
	public static string Play (string line)
	{
		string[] words = line.Trim ().Split (' ');
		// Each later word with a comma is a screen point x,y.
		Vector2[] points = words.Skip (1).Where (w => w.Contains (",")).Select (w => new Vector2 (float.Parse (w.Split (',')[0]), float.Parse (w.Split (',')[1]))).ToArray ();
		// Touch sets the platform until the next Load. Wait keeps only a frame count, so wait 2
		// gives 120 frames, which cover 0.8 s of game time at a time scale of 0.4. Clicks run no
		// frame.
		if (words[0] == "touch")
			Application.platform = RuntimePlatform.Android;
		else if (words[0] == "wait")
			points = new Vector2[(int)(float.Parse (words[1]) * 60f)];
		else if (line.Trim () == "click exit")
			GameObject.Find ("Exit").GetComponent<Exit> ().ExitBut ();
		else if (line.Trim () == "click menu")
			GameObject.Find ("Menu").GetComponent<ExitButtonEvents> ().ExitBut ();
		else if (words[0] != "drag")
			return "unknown input: " + line;
		// A frame a point (for wait, a frame each 1/60 s).
		for (int i = 0; i < points.Length; i++) {
			bool last = i == points.Length - 1;
			if (words[0] == "drag") {
				Input.mousePosition = points[i];
				// Held on every point but the last, so Input.Step sees Flick press at y 100, hold
				// at 200 and let go at 340.
				Input.fire1 = !last;
			} else if (words[0] == "touch") {
				Touch touch = new Touch ();
				touch.position = points[i];
				// The points 320,100 320,340 320,340 320,340 give Began, Moved, Stationary and
				// Ended; the cast lets Vector3's equality compare the two points.
				touch.phase = i == 0 ? TouchPhase.Began : last ? TouchPhase.Ended : (Vector3)points[i] != points[i - 1] ? TouchPhase.Moved : TouchPhase.Stationary;
				Input.touches = new Touch[] { touch };
			}
			Host.Frame ();
		}
		// Otherwise the Ended touch would stay for later lines.
		Input.touches = new Touch[0];
		return Report ();
	}

	static string Report ()
	{
		GameManager manager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		string report = string.Format ("balls {0} cans {1} canshootball {2} timeScale {3} launch {4}", manager.ballnum, manager.cannum, manager.canshootball, Time.timeScale, launch.activeInHierarchy);
		foreach (Ball ball in UnityEngine.Object.FindObjectsOfType<Ball> ())
			report += " ball " + ball.transform.position;
		foreach (CanRedObject can in UnityEngine.Object.FindObjectsOfType<CanRedObject> ())
			report += " can " + can.transform.position;
		// Labels hold only what OnGUI drew in the last frame.
		report += string.Format (" camera {0} float {1:0.00} label \"{2}\"", Camera.main.transform.position, launch.transform.position.y, string.Join (" ", GUI.labels));
		if (Application.loadedLevelName != null)
			report += " level " + Application.loadedLevelName;
		return Application.quit ? report + " quit" : report;
	}
}
