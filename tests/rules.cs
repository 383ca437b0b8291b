// The rules that the jobs rest on.
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class rules : play {
	[Theory]
	[InlineData (120, 1)]
	[InlineData (300, 2)]
	[InlineData (0, 3)]
	public void mode_and_its_score_key (float detik, int mode) {
		// Each time limit picks a mode: 120 gives 1, 300 gives 2 and 0 gives 3. The mode's score
		// key keeps the higher score, so 40 plus mode survives a later save of just mode.
		calm (detik);
		Assert.Equal (mode, timeout.mode);
		Scoring.score = 40 + mode;
		find<timeout> ("timer").savehiscore ();
		Assert.Equal (40 + mode, PlayerPrefs.GetInt ("hiscore" + mode));
		Scoring.score = mode;
		find<timeout> ("timer").savehiscore ();
		Assert.Equal (40 + mode, PlayerPrefs.GetInt ("hiscore" + mode));
	}

	[Fact]
	public void en_shoot2_single_spread_and_aimed () {
		wavegenerator gene = calm ();
		Object.Instantiate (gene.waves [1]);
		// The stopper fires a single shot straight at 180, and the boss's second gun aims one shot
		// at 228. The first gun adds a spread of five shots from 200 to 312 in 28 degree steps.
		GameObject.Find ("stopper").SendMessage ("tembak");
		Assert.Equal (new double[] { 180 }, angles ());
		en_shoot2[] guns = ((Transform)Object.Instantiate (gene.bosses [0])).GetComponent<en_boss1> ().guns;
		guns [1].tembak ();
		Assert.Equal (new double[] { 180, 228 }, angles ());
		guns [0].tembak ();
		Assert.Equal (new double[] { 180, 200, 228, 228, 256, 284, 312 }, angles ());
	}

	[Fact]
	public void en_shoot2_started_again_keeps_one_loop () {
		wavegenerator gene = calm ();
		en_shoot2 gun = ((Transform)Object.Instantiate (gene.bosses [0], new Vector3 (), Quaternion.identity)).GetComponent<en_boss1> ().guns [0];
		// The gun is started, stopped and started again. In 0.6 seconds the test expects 15
		// bullets, so only one firing loop may be running.
		gun.tembak ();
		gun.stoptembak ();
		gun.tembak ();
		start.run (0.6f);
		Assert.Equal (15, count ("enpeluru"));
	}

	[Fact]
	public void en_moving_steps_with_and_without_loop () {
		wavegenerator gene = calm ();
		find<playershoot> ("ship").mati ();
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		Object.Instantiate (gene.waves [0]);
		Object.Instantiate (gene.waves [3]);
		start.run (0.1f);
		GameObject once = GameObject.Find ("mover"), looping = GameObject.Find ("mover(Clone)");
		// The mover that runs its steps once is gone after 2.6 seconds. The looping copy keeps
		// moving down and stays alive.
		start.run (2.6f);
		Assert.False (alive (once));
		float y = looping.transform.position.y;
		start.run (0.4f);
		Assert.True (looping.transform.position.y < y);
		Assert.True (alive (looping));
		Assert.DoesNotContain ("Exception", log.ToString ());
	}

	[Fact]
	public void boss_bursts_before_it_goes () {
		wavegenerator gene = calm ();
		GameObject boss = ((Transform)Object.Instantiate (gene.bosses [0])).gameObject;
		// With hp at 1, one hit starts the boss's death. It should stay up through about 1.5
		// seconds of bursts, with more than one destroyafter, be gone by 2.1 seconds and leave a
		// score of 500.
		boss.GetComponent<en_hp> ().hp = 1;
		hit (boss, find<playershoot> ("ship").peluru);
		start.run (1.5f);
		Assert.True (alive (boss));
		Assert.True (Object.FindObjectsOfType (typeof(destroyafter)).Length > 1);
		start.run (0.6f);
		Assert.False (alive (boss));
		Assert.Equal (500, Scoring.score);
	}

	[Fact]
	public void pooled_shooters () {
		wavegenerator gene = calm ();
		find<playershoot> ("ship").mati ();
		// Every shooter gets a pool first, so going off screen recycles them rather than
		// destroying them.
		foreach (Transform s in gene.shooters)
			s.CreatePool ();
		Transform rocket = gene.shooters [0].Spawn (), flyer = gene.shooters [1].Spawn ();
		Assert.Equal (180, rocket.rotation.eulerAngles.z);
		start.run (2);
		// The rocket is turned to 180 degrees and is expected at 3.2 minus 6, which is -2.8, to
		// one decimal, after two seconds.
		Assert.Equal (3.2f - 6, rocket.position.x, 1);
		start.run (2.2f);
		Assert.False (rocket.gameObject.activeInHierarchy);
		Assert.False (flyer.gameObject.activeInHierarchy);
		// The flyer's recycled instance sits first in the free list, so Spawn hands back the same
		// object. With no position given, Spawn places it at the prefab's position, 3.5.
		Assert.Same (flyer, gene.shooters [1].Spawn ());
		Assert.Equal (3.5f, flyer.position.x);
	}
}
