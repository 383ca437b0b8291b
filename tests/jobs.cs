// One test a job of ../shared/jobs.md, played from the example's scenes.
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class jobs : play {
	[Fact]
	public void choose_mode () {
		load ("menu");
		// Time is stopped before the click, yet the test expects about 299 on the timer one second
		// later. Mode 2 starts from 300, so the timer is expected to run even though this line
		// stopped the clock.
		Time.timeScale = 0;
		start.command ("click mode2");
		start.run (1);
		Assert.Equal ("game", Application.loadedLevelName);
		Assert.Equal (2, timeout.mode);
		// A precision of 0 compares the timer rounded to whole seconds, so any value from 298.5 up
		// to just under 299.5 passes.
		Assert.Equal (299, timeout.detik, 0);
	}

	[Fact]
	public void high_scores () {
		// The score is stored before the menu loads, so the menu reads it at start and shows it
		// padded to nine digits. The file check expects PlayerPrefs to have written the key to the
		// temp file that play sets up.
		PlayerPrefs.SetInt ("hiscore2", 1234);
		load ("menu");
		start.run (0.1f);
		Assert.Equal ("000001234", find<TextMesh> ("hiscore2").text);
		Assert.Contains ("hiscore2=1234", File.ReadAllText (PlayerPrefs.file));
	}

	[Fact]
	public void music_and_mute () {
		load ("menu");
		start.run (0.1f);
		// Muting must stop this AudioSource. A trip through the game scene and back must leave one
		// bgmsingleton and the same AudioSource, and the mute sprite must still show the muted
		// state.
		AudioSource music = bgmsingleton.Instance.bgm;
		Assert.True (music.isPlaying);
		start.command ("click mute");
		Assert.False (music.isPlaying);
		load ("game");
		load ("menu");
		start.run (0.1f);
		Assert.Single (Object.FindObjectsOfType (typeof(bgmsingleton)));
		Assert.Same (music, bgmsingleton.Instance.bgm);
		Assert.Equal ("sound off", find<SpriteRenderer> ("mute").sprite.name);
		start.command ("click mute");
		Assert.True (music.isPlaying);
		Assert.Equal ("sound on", find<SpriteRenderer> ("mute").sprite.name);
	}

	[Fact]
	public void escape_to_leave () {
		load ("game");
		start.run (0.1f);
		// With 0.01 seconds left, the next 0.1 second run ends the round. After that, the first
		// Escape goes from game to menu and the second sets Engine.quit.
		timeout.detik = 0.01f;
		start.run (0.1f);
		start.command ("key Escape");
		Assert.Equal ("menu", Application.loadedLevelName);
		start.command ("key Escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void touch () {
		load ("menu");
		// No run step is needed here, because the touch command alone is expected to load the game
		// scene.
		start.command ("touch mode3");
		Assert.Equal ("game", Application.loadedLevelName);
	}

	[Fact]
	public void screen_placement () {
		load ("menu");
		start.run (0.1f);
		Assert.Equal (new Vector3 (240, 640), find<Transform> ("title").position);
	}

	[Fact]
	public void fly_the_ship () {
		// calm keeps enemies off the screen, so only input moves the ship. Two seconds of
		// RightArrow are expected to end at exactly 2.7, to three decimals.
		calm ();
		Transform ship = find<Transform> ("ship");
		start.command ("key RightArrow 2");
		Assert.Equal (2.7f, ship.position.x, 3);
		start.command ("drag -100 0 0.5");
		Assert.InRange (ship.position.x, -2.7f, 2.5f);
		Vector3 at = ship.position;
		// Once the ship gets mati, input must no longer move it, so its position after LeftArrow
		// must equal the saved one.
		ship.SendMessage ("mati");
		start.command ("key LeftArrow 0.5");
		Assert.Equal (at, ship.position);
	}

	[Fact]
	public void ship_fire_and_power_up () {
		calm ();
		GameObject ship = GameObject.Find ("ship");
		start.run (0.5f);
		// After half a second the ship is expected to fire from two gun columns. power, a touch on
		// the star, a four-second fallback and the cleared bullets after mati then move that count
		// to 4, back to 2, and finally to 0.
		Assert.Equal (2, guns ());
		find<Scoring> ("score").power ();
		ship.transform.position = GameObject.Find ("star(Clone)").transform.position;
		start.run (1);
		Assert.Null (GameObject.Find ("star(Clone)"));
		Assert.Equal (4, guns ());
		start.run (4);
		Assert.Equal (2, guns ());
		Assert.Equal (1, find<Transform> ("energy").localScale.x);
		ship.SendMessage ("mati");
		start.run (1);
		Assert.Equal (0, guns ());
	}

	static int guns () {
		// Counts the distinct x columns of the player bullets, with x rounded to two decimals.
		// Bullets at 0.2999 and 0.3001 both round to 0.3 and count once, so the result is the
		// number of guns firing, not the number of bullets.
		return new System.Collections.Generic.HashSet<double> (Array.ConvertAll (GameObject.FindGameObjectsWithTag ("peluru"), b => Math.Round (b.transform.position.x, 2))).Count;
	}

	[Fact]
	public void waves_and_bosses () {
		load ("game");
		// A delayboss of 3 makes the boss due within the 3.5 seconds run. After every enemy is
		// destroyed, the test expects new enemies within 0.1 seconds.
		find<wavegenerator> ("waves").delayboss = 3;
		start.run (1);
		Assert.NotEqual (0, count ("enemy"));
		start.run (2.5f);
		Assert.NotNull (GameObject.Find ("boss(Clone)"));
		foreach (GameObject e in GameObject.FindGameObjectsWithTag ("enemy"))
			Object.Destroy (e);
		start.run (0.1f);
		Assert.NotEqual (0, count ("enemy"));
	}

	[Fact]
	public void enemy_movement () {
		wavegenerator gene = calm ();
		// Only waves[1] is spawned, by hand. The updown enemy should be at y 2 after 0.6 seconds
		// and above it a second later, with every enemy gone after 6.2 seconds in all. The cloud
		// and background must stay inside their ranges.
		Object.Instantiate (gene.waves [1]);
		Transform updown = find<Transform> ("updown"), cloud = find<Transform> ("cloud"), back = find<Transform> ("background");
		start.run (0.6f);
		Assert.Equal (2, updown.position.y);
		start.run (1);
		Assert.True (updown.position.y > 2);
		start.run (4.6f);
		Assert.Equal (0, count ("enemy"));
		Assert.InRange (cloud.position.x, -3.5f, 4);
		Assert.InRange (back.position.y, -3, 0);
	}

	[Fact]
	public void enemy_fire () {
		wavegenerator gene = calm ();
		// The pool is created before Spawn, so the shooter's recycle deactivates it rather than
		// destroying it, which is why the last check reads activeInHierarchy.
		gene.shooters [2].CreatePool ();
		en_atak fan = gene.shooters [2].Spawn ().GetComponent<en_atak> ();
		start.run (0.55f);
		// The first burst is expected to come out as a fan at 15 degree steps from 240 to 285. One
		// second later the fan's own angle should read 270.
		Assert.Equal (new double[] { 240, 255, 270, 285 }, angles ());
		start.run (1);
		Assert.Equal (270, fan.angle, 0);
		start.run (1.05f);
		// Shots are counted after 2.6 seconds. If no new shot is fired in the next 0.3 seconds,
		// the count can only stay the same or drop.
		int shots = count ("enpeluru");
		start.run (0.3f);
		Assert.InRange (count ("enpeluru"), 0, shots);
		start.run (0.2f);
		Assert.False (fan.gameObject.activeInHierarchy);
	}

	[Fact]
	public void enemy_damage_and_death () {
		wavegenerator gene = calm ();
		Object.Instantiate (gene.waves [0]);
		GameObject mover = GameObject.Find ("mover");
		playershoot ship = find<playershoot> ("ship");
		// mati keeps the ship's own fire out of the count of hits. combo is zeroed so that the
		// expected score of 10 after the kill holds whatever earlier tests left behind.
		ship.mati ();
		Scoring.combo = 0;
		// The first bullet takes the mover's hp to 1 and must be put away inactive. The second
		// kills the mover and leaves an explosion.
		bulletmoving b = hit (mover, ship.peluru);
		Assert.Equal (1, mover.GetComponent<en_hp> ().hp);
		Assert.False (b.gameObject.activeInHierarchy);
		hit (mover, ship.peluru);
		Assert.False (alive (mover));
		Assert.Equal (10, Scoring.score);
		Assert.NotNull (GameObject.Find ("explosion(Clone)"));
	}

	[Fact]
	public void score_combo_and_star () {
		calm ();
		Scoring.combo = 0;
		// Nine adds give no star, and the tenth and eleventh bring combo to 10 with one star.
		// After 3.1 seconds the combo is expected to drop to 8. Two more adds right away bring no
		// second star, but four after a 7 second wait do.
		Scoring.canpower = true;
		for (int i = 0; i < 9; i++)
			Scoring.add (10);
		Assert.Equal (0, count ("powerup"));
		Scoring.add (10);
		Scoring.add (10);
		Assert.Equal (10, Scoring.combo);
		Assert.Equal (220, Scoring.score);
		Assert.Equal (1, count ("powerup"));
		start.run (3.1f);
		Assert.Equal ("000000220", find<TextMesh> ("score").text);
		Assert.Equal (8, Scoring.combo);
		Scoring.add (10);
		Scoring.add (10);
		Assert.Equal (1, count ("powerup"));
		start.run (7);
		for (int i = 0; i < 4; i++)
			Scoring.add (10);
		Assert.Equal (2, count ("powerup"));
	}

	[Fact]
	public void lives_and_game_over () {
		wavegenerator gene = calm ();
		GameObject ship = GameObject.Find ("ship");
		ship_hp hp = ship.GetComponent<ship_hp> ();
		// The boss's bullet serves as the enemy shot. The first hit costs a life and halves the
		// sprite's alpha, and a second hit at once costs nothing. Once alpha is back to 1 after
		// 2.1 seconds, two more spaced hits end the game with the score saved under hiscore1.
		bulletmoving shot = gene.bosses [0].GetComponent<en_boss1> ().guns [0].peluru;
		Scoring.score = 77;
		hit (ship, shot);
		Assert.Equal (2, hp.jml);
		Assert.Equal (0.5f, hp.mysprite.color.a);
		hit (ship, shot);
		Assert.Equal (2, hp.jml);
		start.run (2.1f);
		Assert.Equal (1, hp.mysprite.color.a);
		hit (ship, shot);
		start.run (2.1f);
		hit (ship, shot);
		Assert.Null (GameObject.Find ("life(Clone)"));
		Assert.NotNull (GameObject.Find ("gameover(Clone)"));
		Assert.Equal (77, PlayerPrefs.GetInt ("hiscore1"));
		string time = find<TextMesh> ("timer").text;
		start.run (1);
		// After game over, the timer text must not change and every player bullet must be gone.
		Assert.Equal (time, find<TextMesh> ("timer").text);
		Assert.Equal (0, count ("peluru"));
	}

	[Fact]
	public void time_limit () {
		// A limit of 300 seconds makes this mode 2, so the score at time-up is saved under
		// hiscore2. After time-up, hits must cost no life and input must not move the ship.
		wavegenerator gene = calm (300);
		GameObject ship = GameObject.Find ("ship");
		Scoring.score = 55;
		timeout.detik = 0.5f;
		start.run (1);
		Assert.NotNull (GameObject.Find ("timeup(Clone)"));
		Assert.Equal ("00000.000", find<TextMesh> ("timer").text);
		Assert.Equal (55, PlayerPrefs.GetInt ("hiscore2"));
		hit (ship, gene.bosses [0].GetComponent<en_boss1> ().guns [0].peluru);
		Assert.Equal (3, ship.GetComponent<ship_hp> ().jml);
		start.command ("key LeftArrow 0.5");
		Assert.Equal (0, ship.transform.position.x);
		// calm(0) starts mode 3, in which the timer is expected to count up, reaching about 1
		// after one second.
		calm (0);
		start.run (1);
		Assert.InRange (timeout.detik, 0.9f, 1.1f);
	}

	[Fact]
	public void pause () {
		calm ();
		// Escape pauses the game: the time scale goes to 0, the pause object appears and the timer
		// text freezes. A second Escape undoes all three.
		start.command ("key Escape");
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (GameObject.Find ("pause"));
		string time = find<TextMesh> ("timer").text;
		start.run (1);
		Assert.Equal (time, find<TextMesh> ("timer").text);
		start.command ("key Escape");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("pause"));
	}

	[Fact]
	public void the_start () {
		// Engine.quit is reset by hand, because this test calls no load and an earlier test such
		// as escape_to_leave can leave it set.
		Engine.quit = false;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		// Main reads commands from the console until the input runs out. The unknown command is
		// expected to be reported as an error line in the output.
		Console.SetIn (new StringReader ("click mode1\nwait 1\nbogus\n"));
		start.Main ();
		string s = output.ToString ();
		Assert.Contains ("] game", s);
		Assert.Contains ("score: 000000000", s);
		Assert.Contains ("timer: 00118.9", s);
		Assert.Contains ("error: unknown command bogus", s);
	}
}
