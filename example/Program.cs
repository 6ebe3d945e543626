// The host: does the engine's part. Builds one level's scene as the editor would, runs frames
// and plays the moves typed on standard input.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Takes the level number from the first argument, or 1, runs one frame, then runs each line of
// standard input as a command and prints the result until input ends. Level keeps scene objects by
// name. Frame sends Start once, then Update, then moves bodies by their velocity. Run turns a
// command into Input state or direct calls, runs the frames and returns Status, or an exception's
// message.
Level level = new Level (args.Length > 0 ? int.Parse (args[0]) : 1);
System.Console.WriteLine (level.Run ("frames 1"));
string line;
while ((line = System.Console.ReadLine ()) != null) {
	System.Console.WriteLine (level.Run (line));
}

public class Level {
	/// <summary>
	/// The last object made under each name; a repeated name overwrites the entry, while the
	/// earlier object stays in GameObject.s_all.
	/// </summary>
	private Dictionary<string, GameObject> m_named = new Dictionary<string, GameObject> ();
	/// <summary>
	/// Objects already sent Start, so each gets Start once however many frames run.
	/// </summary>
	private HashSet<GameObject> m_started = new HashSet<GameObject> ();

	public Level (int iLevel) {
		// GameObject.s_all is static and outlives a Level, so leftovers of an earlier level are
		// destroyed and dropped before this scene is built.
		foreach (GameObject g in GameObject.s_all) Object.Destroy (g);
		GameObject.s_all.Clear ();
		Application.loadedLevel = iLevel;

		Make ("count", 0, 0, typeof (Text));
		Make ("arrows", 0, 0, typeof (Image));
		Make ("end", 0, 0).SetActive (false);
		Make ("end_text", 0, 0, typeof (Text));
		foreach (string n in new[] { "next", "continue" }) Make (n, 0, 0, typeof (Button)).SetActive (false);
		Make ("end_title", 0, 0, typeof (Text)).SetActive (false);
		Make ("player_1", 600, 150, typeof (Image), typeof (player_28), typeof (Rigidbody2D), typeof (BoxCollider2D));
		Make ("player_2", 500, 300, typeof (Image), typeof (player_40), typeof (BoxCollider2D));
		Get<player_40> ("player_2").m_imin = 300;
		Get<player_40> ("player_2").m_imax = 700;
		for (int i = 1; i <= 2; i++) {
			Make ("warning_" + i, 0, 0, typeof (warning)).SetActive (false);
			Get<warning> ("warning_" + i).m_image = new GameObject[] { null, m_named["player_" + i] };
		}
		// The arrow's fs_obj and jian2 fields point at the arrow itself, so an Instantiate copy,
		// which remaps references to its source, points at the copy instead.
		GameObject arrow = Make ("arrow_template", 100, 150, typeof (Image), typeof (fs_obj), typeof (jian2), typeof (Rigidbody2D), typeof (BoxCollider2D));
		arrow.GetComponent<fs_obj> ().m_obj = arrow;
		arrow.GetComponent<jian2> ().m_objFs = arrow;
		arrow.GetComponent<jian2> ().m_obj = new GameObject[] { m_named["warning_1"], m_named["warning_2"] };
		foreach (string n in new[] { "di_mian", "tan_huang_q", "wall" }) Make (n, 0, 0, typeof (BoxCollider2D));
		Make ("san", 300, 400, typeof (Image), typeof (san_pos), typeof (Rigidbody2D));
		Make ("log_1", 400, 0, typeof (Image));
		Make ("log_2", 400, 350, typeof (Image));
		Make ("mutou", 0, 0, typeof (mutou_43)).GetComponent<mutou_43> ().m_image = new Image[] { Get<Image> ("log_1"), Get<Image> ("log_2") };
		Make ("admob", 0, 0, typeof (g_admob));

		jian bow = Make ("bow", 100, 150, typeof (Image), typeof (jian)).GetComponent<jian> ();
		Make ("hand", 100, 150, typeof (Image), typeof (hand)).GetComponent<hand> ().m_jian = bow;
		bow.m_image = arrow.GetComponent<Image> ();
		bow.m_hand = Get<Image> ("hand");
		bow.m_parent = Get<Image> ("arrows");
		bow.m_text = Get<Text> ("count");
		bow.m_endObj = m_named["end"];
		bow.m_endText = Get<Text> ("end_text");
		bow.m_btnNext = Get<Button> ("next");
		bow.m_btnContinue = Get<Button> ("continue");
		bow.m_EndTitle = Get<Text> ("end_title");
		bow.m_iPlayerCt = 2;
		bow.m_iJianCt = 3;
	}

	private GameObject Make (string name, float x, float y, params System.Type[] types) {
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y);
		foreach (System.Type t in types) g.AddComponent (t);
		return m_named[name] = g;
	}

	private T Get<T> (string name) where T : Component { return m_named[name].GetComponent<T> (); }

	// A scene object by name, gone ones too; "arrow" is the last arrow shot.
	public GameObject Find (string name) {
		// Arrows are found by parent, and the latest in creation order wins; an unknown name gives
		// null.
		GameObject g = name == "arrow" ? GameObject.s_all.LastOrDefault (a => a.transform.parent == m_named["arrows"].transform) : m_named.GetValueOrDefault (name);
		// The cast skips Object's == so a destroyed object is still returned for callers to test
		// with bool; only an absent one throws.
		if ((object)g == null) throw new System.Exception ("no object " + name);
		return g;
	}

	public void Frame () {
		// Each pass takes a fresh snapshot of live objects, so Start runs for all of them before
		// any Update.
		foreach (GameObject g in Live ()) if (m_started.Add (g)) g.SendMessage ("Start");
		foreach (GameObject g in Live ()) g.SendMessage ("Update");
		foreach (GameObject g in Live ()) {
			Rigidbody2D body = g.GetComponent<Rigidbody2D> ();
			// There is no gravity: a body moves only by its velocity, e.g. (20, 10) at deltaTime
			// 0.02 adds (0.4, 0.2) per frame.
			if (body) g.transform.position = (Vector2)g.transform.position + body.velocity * Time.deltaTime;
		}
		// A release or key press lasts one frame; the held button stays set until an up command.
		Input.m_bButtonUp = false;
		Input.m_keyDown = KeyCode.None;
	}

	private GameObject[] Live () { return GameObject.s_all.Where (g => g && g.activeSelf).ToArray (); }

	public string Run (string line) {
		// An empty line has no w[0]; the exception is caught and its message returned.
		string[] w = line.Split (' ', System.StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		try {
			switch (w[0]) {
			case "mouse":
				Input.mousePosition = new Vector3 (float.Parse (w[1]), float.Parse (w[2]));
				Input.m_bButton = true;
				break;
			case "up":
				Input.m_bButtonUp = Input.m_bButton;
				Input.m_bButton = false;
				break;
			case "key": Input.m_keyDown = System.Enum.Parse<KeyCode> (w[1]); break;
			case "hit":
				GameObject arrow = Find ("arrow"), other = Find (w[1]);
				// Find throws for unknown names; this check catches a destroyed target or an arrow
				// left without a collider.
				if (!arrow.GetComponent<Collider2D> () || !other) return "no hit";
				arrow.SendMessage ("OnCollisionEnter2D", new Collision2D (other));
				other.SendMessage ("OnCollisionEnter2D", new Collision2D (arrow));
				break;
			case "rest": Find ("arrow").GetComponent<Rigidbody2D> ().velocity = Vector2.zero; break;
			case "frames": frames = int.Parse (w[1]); break;
			// A receiver is required, so a name with no such method gives an error line.
			case "send": Find (w[1]).SendMessage (w[2], null, true); break;
			case "show":
				GameObject g = Find (w[1]);
				if (!g) return w[1] + " gone";
				Vector3 p = g.transform.position;
				return $"{w[1]} at ({p.x:0.#}, {p.y:0.#}) angle {g.transform.rotation.angle:0.#} {(g.activeSelf ? "shown" : "hidden")}";
			default: return "unknown command: " + line;
			}
			for (int i = 0; i < frames; i++) Frame ();
		} catch (System.Exception e) {
			return e.Message;
		}
		return Status ();
	}

	public string Status () {
		// While end is active this gives the end text and the shown buttons, e.g. "w i n [next]".
		string end = !m_named["end"].activeSelf ? "playing" : Get<Text> ("end_text").text + " [" + string.Join (" ", new[] { "next", "continue", "end_title" }.Where (n => m_named[n].activeSelf)) + "]";
		// E.g. "x   3 | bow 0 | hits 0/2 | playing | level_value 0"; hits come from the static
		// jian.m_iWin.
		return $"{Get<Text> ("count").text} | bow {m_named["bow"].transform.rotation.angle:0.#} | hits {jian.m_iWin}/2 | {end} | level_value {PlayerPrefs.GetInt ("level_value")}";
	}
}
