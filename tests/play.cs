// Plays the example's scenes through the engine stand-in, one test at a time.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class play {
	/// <summary>
	/// Runs once: it registers the scenes and points PlayerPrefs at a temporary file, so no test
	/// reads prefs saved outside this run.
	/// </summary>
	static play () {
		scenes.register ();
		PlayerPrefs.file = Path.GetTempFileName ();
	}

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with no saved prefs. The
	/// tests share static game state, which is why the assembly attribute runs them one at a time.
	/// </summary>
	public play () {
		File.Delete (PlayerPrefs.file);
	}

	/// <summary>
	/// load resets quit and the time scale, then runs one frame so the scene starts. After that it
	/// sets detik, whose value picks the mode, for example 120 for mode 1.
	/// </summary>
	protected static void load (string scene, float detik = 120) {
		Engine.quit = false;
		Time.timeScale = 1;
		Application.LoadLevel (scene);
		start.run (1 / 60f);
		timeout.detik = detik;
	}

	// the game with its waves held back, for a test that brings its own
	protected static wavegenerator calm (float detik = 120) {
		load ("game", detik);
		wavegenerator gene = find<wavegenerator> ("waves");
		gene.gameObject.SetActive (false);
		start.run (1 / 60f);
		return gene;
	}

	protected static T find<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static int count (string tag) {
		return GameObject.FindGameObjectsWithTag (tag).Length;
	}

	protected static bool alive (GameObject g) {
		// A destroyed object no longer shows up among the found objects, so this tells a destroyed
		// object from a live one.
		return Object.FindObjectsOfType (typeof(GameObject)).Contains (g);
	}

	protected static bulletmoving hit (GameObject target, bulletmoving peluru) {
		// The bullet spawns on the target, and one frame lets it hit.
		bulletmoving b = peluru.Spawn (target.transform.position);
		start.run (1 / 60f);
		return b;
	}

	protected static double[] angles () {
		return GameObject.FindGameObjectsWithTag ("enpeluru").Select (b => System.Math.Round (b.transform.rotation.eulerAngles.z)).OrderBy (a => a).ToArray ();
	}
}
