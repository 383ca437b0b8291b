// The scenes "menu" and "game" and their prefabs, made in code from the game's scripts as the editor's scene files hold them.
using UnityEngine;
using Holoville.HOTween.Path;

/// <summary>
/// Builds the "menu" and "game" scenes by creating GameObjects and setting their script fields
/// directly. The Engine calls the builder registered under a scene's name when that scene loads.
/// </summary>
public static class scenes {
	/// <summary>
	/// Shared enemy templates: the explosion and two enemy bullet prefabs. game rebuilds them on
	/// each load. enemy() reads explo and burst() reads shot, so game must set these before its
	/// first enemy or burst call.
	/// </summary>
	static destroyafter explo;
	static bulletmoving shot;
	static bulletmoving homing;

	/// <summary>
	/// This must run before the first LoadLevel, because Engine.load looks the scene up by this
	/// name.
	/// </summary>
	public static void register () {
		Engine.scenes ["menu"] = menu;
		Engine.scenes ["game"] = game;
	}

	static void menu () {
		camera ();
		GameObject music = obj ("music", 0, 0);
		// After a return to the menu, this new music object meets the kept instance in Awake and
		// destroys itself, so only one music object plays.
		bgmsingleton single = music.AddComponent<bgmsingleton> ();
		single.bgm = music.AddComponent<AudioSource> ();
		single.bgm.Play ();
		bgm mute = box ("mute", 2.3f, 4.3f, 0.8f, 0.8f).AddComponent<bgm> ();
		mute.spr = new Sprite (0.8f, 0.8f) { name = "sound on" };
		mute.spr2 = new Sprite (0.8f, 0.8f) { name = "sound off" };
		// The boxes mode1 to mode3 stack at y 1, -0.5 and -2 and get detik 120, 300 and 0. Each
		// has a hiscore text beside it at x 1.5, with getscore set to 1, 2 and 3.
		float[] detik = { 120, 300, 0 };
		for (int i = 0; i < 3; i++) {
			toplay play = box ("mode" + (i + 1), -1, 1 - i * 1.5f, 2.5f, 1).AddComponent<toplay> ();
			play.scenename = "game";
			play.detik = detik [i];
			text ("hiscore" + (i + 1), 1.5f, 1 - i * 1.5f, "").AddComponent<Scoring> ().getscore = i + 1;
		}
		obj ("exit", 0, 0).AddComponent<exitgame> ();
		obj ("touch", 0, 0).AddComponent<OnTouchDown> ();
		text ("title", 0, 0, "SHOOTER").AddComponent<PosScreen> ().pos = new Vector2 (0.5f, 0.8f);
	}

	static void game () {
		camera ();
		// Engine.prefab takes the explosion out of the live objects, so it never updates or
		// collides until a script instantiates a copy.
		explo = Engine.prefab (sprite ("explosion", 0, 0, 0.5f, 0.5f)).AddComponent<destroyafter> ();
		explo.gameObject.AddComponent<AudioSource> ();
		explo.delay = 0.3f;
		shot = bullet ("enbullet", false);
		homing = bullet ("homing", true);

		// The box helper gives the ship a 0.6 by 0.6 sprite and collider, tagged Player.
		GameObject ship = box ("ship", 0, -3.5f, 0.6f, 0.6f, "Player");
		ship.AddComponent<AudioSource> ();
		movingplayer move = ship.AddComponent<movingplayer> ();
		playershoot shoot = ship.AddComponent<playershoot> ();
		ship_hp hp = ship.AddComponent<ship_hp> ();
		move.speed = 5;
		move.mybody = ship;
		move.shooter = shoot;
		shoot.delay = 0.15f;
		shoot.maxenergy = 100;
		// The player's bullet prefab is a 0.1 by 0.3 box tagged peluru.
		shoot.peluru = Engine.prefab (box ("bullet", 0, 0, 0.1f, 0.3f, "peluru")).AddComponent<bulletmoving> ();
		shoot.peluru.speed = 10;
		// The four muzzle points are local to the ship. The inner pair sits at x ±0.15, y 0.3 and
		// the outer pair at x ±0.3, y 0.1.
		float[] gx = { -0.15f, 0.15f, -0.3f, 0.3f };
		shoot.guns = new Transform[4];
		for (int i = 0; i < 4; i++)
			shoot.guns [i] = child (ship, "gun", gx [i], i < 2 ? 0.3f : 0.1f).transform;
		hp.delay = 2;
		hp.mysprite = ship.GetComponent<SpriteRenderer> ();
		hp.explo = explo;
		// The pause text is a live scene object, while the game over and time up texts are prefabs
		// made by ending().
		hp.tex = text ("pause", 0, 0, "PAUSE");
		hp.gameovertex = ending ("gameover", "GAME OVER");
		hp.hp = obj ("lives", -2.6f, 4.6f).AddComponent<lives_poin> ();
		// The lives counter and ship_hp point at each other, as do timer and ship_hp below, so
		// each side can reach the other.
		hp.hp.hp = hp;
		hp.hp.prefab = Engine.prefab (sprite ("life", 0, 0, 0.3f, 0.3f));
		Scoring score = text ("score", -0.5f, 4.6f, "").AddComponent<Scoring> ();
		score.ulang = true;
		score.starr = Engine.prefab (box ("star", 0, -1, 0.5f, 0.5f, "powerup"));
		timeout timer = text ("timer", 1.8f, 4.6f, "").AddComponent<timeout> ();
		hp.timer = timer;
		timer.ship = hp;
		timer.moveship = move;
		timer.timeuptex = ending ("timeup", "TIME UP");
		sprite ("energy", 0, -4.8f, 2, 0.1f).AddComponent<energyscript> ().ship = shoot;
		paralaxbgrn back = sprite ("background", 0, 0, 6, 20).AddComponent<paralaxbgrn> ();
		back.posawal = back.transform;
		back.posakhir = new Vector3 (0, -10);
		back.speed = -0.03f;
		box ("cloud", 4, 2, 1, 0.5f).AddComponent<enemyforward> ().bgr = true;

		// These are invisible colliders whose name and tag are the zone string. The enemydestroy
		// boxes sit left at x -4.5 and above and below at y ±7. The destroypeluru boxes ring the
		// field at y ±5.5 and x ±3.5.
		zone ("enemyaktif", 2.6f, 0, 0.2f, 10);
		zone ("enemydestroy", -4.5f, 0, 1, 20);
		zone ("enemydestroy", 0, 7, 20, 1);
		zone ("enemydestroy", 0, -7, 20, 1);
		zone ("destroypeluru", 0, 5.5f, 8, 0.4f);
		zone ("destroypeluru", 0, -5.5f, 8, 0.4f);
		zone ("destroypeluru", -3.5f, 0, 0.4f, 12);
		zone ("destroypeluru", 3.5f, 0, 0.4f, 12);
		zone ("terrain", -3.8f, 0, 0.4f, 12);
		zone ("bgrndestroy", -4, 0, 0.2f, 20);
		zone ("bgrnstart", 4, 0, 0.2f, 20);

		// The generator gets three arrays of prefab roots: waves, shooters and bosses.
		wavegenerator gene = obj ("waves", 0, 0).AddComponent<wavegenerator> ();
		timer.gene = gene;
		gene.delay1 = 8;
		gene.delay2 = 5;
		gene.delayboss = 45;
		// Each enemy built here lives in the scene only until wave() or Engine.prefab drops its
		// root. None is live when the scene starts, since load wakes only roots still in the
		// scene.
		GameObject stopper = enemy ("stopper", 4, 3);
		en_movestopshoot stop = stopper.AddComponent<en_movestopshoot> ();
		stop.delay1 = 0.8f;
		stop.delay2 = 2;
		stop.speed = 2;
		gun (stopper, shot, 180, 180, 1, 0.5f);
		GameObject updown = enemy ("updown", 4.5f, 2);
		updown.AddComponent<en_updown> ().yspeed = 1.5f;
		GameObject back1 = enemy ("updownback", 4, 1.5f);
		en_updownback ub = back1.AddComponent<en_updownback> ();
		ub.xspeed = 1.5f;
		ub.yspeed = -1;
		ub.delay1 = 0.8f;
		ub.delay2 = 1;
		ub.delay3 = 4;
		GameObject runner = enemy ("shootrun", 4.5f, 3.5f);
		en_shootrun run = runner.AddComponent<en_shootrun> ();
		run.peluru = homing;
		run.homing = true;
		run.speed2 = 3;
		run.destroyafter = 3;
		GameObject aimer = enemy ("aimer", 5, 2.5f);
		en_shoot aim = aimer.AddComponent<en_shoot> ();
		aim.peluru = shot;
		aim.autoaim = true;
		aim.delay = 0.6f;
		aim.jml = 3;
		GameObject column = obj ("column", 4.5f, 3);
		wavecontrol unit = column.AddComponent<wavecontrol> ();
		// myunit is a separate prefab of one looping mover with enemyforward. The column root,
		// holding wavecontrol with jml 4 and delay 0.5, becomes the fourth wave.
		unit.myunit = Engine.prefab (forward (moving (4.5f, 3, true)).gameObject).transform;
		unit.jml = 4;
		unit.delay = 0.5f;
		gene.waves = new Transform[] {
			wave ("sweep", moving (4, 3, false), moving (4.8f, 3.5f, false), moving (5.6f, 4, false)),
			wave ("stop", stopper, updown),
			wave ("back", back1, runner, aimer),
			Engine.prefab (column).transform
		};

		// shooter() places an enemy at the origin and gives its en_startpoint an angle and a list
		// of positions. Here the angle is 180 and the positions are (3.2, 3) and (3.2, 2).
		GameObject rocket = shooter ("rocket", 180, new Vector3 (3.2f, 3), new Vector3 (3.2f, 2));
		b1 straight = rocket.AddComponent<b1> ();
		straight.speed = 3;
		straight.lifetime = 4;
		GameObject flyer = shooter ("flyer", 0, new Vector3 (3.5f, 4));
		hotween_move path = flyer.AddComponent<hotween_move> ();
		path.mypath = flyer.AddComponent<HOPath> ();
		// The flyer's HOPath goes from the right top corner down through (0, 1) to the left top
		// corner, with waktu 4.
		path.mypath.points = new Vector3[] { new Vector3 (3.5f, 4), new Vector3 (0, 1), new Vector3 (-3.5f, 4) };
		path.waktu = 4;
		GameObject fan = shooter ("fan", 0, new Vector3 (1, 4.3f), new Vector3 (-1, 4.3f));
		en_atak atak = fan.AddComponent<en_atak> ();
		atak.peluru = shot;
		atak.angle = 240;
		atak.angle2 = 300;
		atak.jml = 4;
		atak.angleto = 30;
		atak.movetime = 1;
		atak.delay = 0.3f;
		atak.waktu = 2;
		atak.looptime = 2;
		// The Animation sends "atak" to the fan's components 0.5 seconds after it is enabled and
		// "del" at 3 seconds.
		animation (fan, 0.5f, 3);
		GameObject turret = shooter ("turret", 0, new Vector3 (0, 4.3f));
		en_shootmgr mgr = turret.AddComponent<en_shootmgr> ();
		// The turret gets two burst children at local x -0.3 and 0.3, each set to the angles 250,
		// 270 and 290.
		mgr.shooter = new en_shoot3[] { burst (turret, -0.3f), burst (turret, 0.3f) };
		mgr.delays = new float[] { 1, 1 };
		animation (turret, 0.5f, 4);
		gene.shooters = new Transform[] { Engine.prefab (rocket).transform, Engine.prefab (flyer).transform, Engine.prefab (fan).transform, Engine.prefab (turret).transform };

		// The boss is a 2 by 2 enemy. Its hp of 40 replaces the 2 that enemy() set.
		GameObject boss = enemy ("boss", 4.5f, 2.5f, 2);
		en_hp bosshp = boss.GetComponent<en_hp> ();
		bosshp.hp = 40;
		bosshp.score = 500;
		bosshp.isboss = true;
		bosshp.expdelay = 2;
		// forward() sets speed 2, which is lowered to 1 here.
		enemyforward enter = forward (boss);
		enter.speed = 1;
		enter.stopafter = true;
		en_boss1 b = boss.AddComponent<en_boss1> ();
		b.delayawal = 1.5f;
		b.speed = 1;
		// Gun 0 sits on a child at (-0.5, -0.5) and uses shot with angles 200 to 340 and jml 5.
		// Gun 1 sits on a child at (0.5, -0.5) and uses homing with jml 1, and gets autoaim on the
		// next line.
		b.guns = new en_shoot2[] { gun (child (boss, "gun", -0.5f, -0.5f), shot, 200, 340, 5, 0.5f), gun (child (boss, "gun", 0.5f, -0.5f), homing, 0, 0, 1, 0.3f) };
		b.guns [1].autoaim = true;
		b.delays = new float[] { 3, 3 };
		gene.bosses = new Transform[] { Engine.prefab (boss).transform };
	}

	/// <summary>
	/// Sets a world position, since the new object has no parent, with z left at 0.
	/// </summary>
	static GameObject obj (string name, float x, float y, string tag = "Untagged") {
		GameObject g = new GameObject (name);
		g.tag = tag;
		g.transform.position = new Vector3 (x, y);
		return g;
	}

	/// <summary>
	/// Unlike obj(), this sets the position relative to the parent and leaves the tag as the
	/// default "Untagged".
	/// </summary>
	static GameObject child (GameObject parent, string name, float x, float y) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3 (x, y);
		return g;
	}

	static GameObject sprite (string name, float x, float y, float w, float h, string tag = "Untagged") {
		GameObject g = obj (name, x, y, tag);
		g.AddComponent<SpriteRenderer> ().sprite = new Sprite (w, h);
		return g;
	}

	/// <summary>
	/// The collider gets the sprite's width and height, so the hit box matches what is drawn.
	/// </summary>
	static GameObject box (string name, float x, float y, float w, float h, string tag = "Untagged") {
		GameObject g = sprite (name, x, y, w, h, tag);
		g.AddComponent<Collider2D> ().size = new Vector2 (w, h);
		return g;
	}

	/// <summary>
	/// Name and tag are both the zone string, and no sprite is added, so a zone is found and
	/// checked only by its tag or name.
	/// </summary>
	static void zone (string tag, float x, float y, float w, float h) {
		obj (tag, x, y, tag).AddComponent<Collider2D> ().size = new Vector2 (w, h);
	}

	static GameObject text (string name, float x, float y, string s) {
		GameObject g = obj (name, x, y);
		g.AddComponent<TextMesh> ().text = s;
		return g;
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main searches for. Each scene makes its own camera,
	/// because loading a scene kills every root object that is not kept.
	/// </summary>
	static void camera () {
		obj ("camera", 0, 0, "MainCamera").AddComponent<Camera> ();
	}

	/// <summary>
	/// The text and its exitgame with backto true are returned as a prefab, so the text is absent
	/// until a script instantiates it.
	/// </summary>
	static GameObject ending (string name, string s) {
		GameObject g = text (name, 0, 0, s);
		g.AddComponent<exitgame> ().backto = true;
		return Engine.prefab (g);
	}

	/// <summary>
	/// The two enemy bullets differ only in the homing flag. Both are 0.15 boxes tagged enpeluru
	/// with speed 3.
	/// </summary>
	static bulletmoving bullet (string name, bool homing) {
		bulletmoving b = Engine.prefab (box (name, 0, 0, 0.15f, 0.15f, "enpeluru")).AddComponent<bulletmoving> ();
		b.speed = 3;
		b.homing = homing;
		return b;
	}

	/// <summary>
	/// explo must already be set here, because each enemy keeps the explosion prefab as it is at
	/// this call.
	/// </summary>
	static GameObject enemy (string name, float x, float y, float size = 0.6f) {
		GameObject g = box (name, x, y, size, size, "enemy");
		en_hp hp = g.AddComponent<en_hp> ();
		hp.hp = 2;
		hp.explo = explo;
		return g;
	}

	static enemyforward forward (GameObject g) {
		enemyforward f = g.AddComponent<enemyforward> ();
		f.speed = 2;
		return f;
	}

	/// <summary>
	/// Each mover gets two speed steps of one second each: (-2, -1), then (-2, 1).
	/// </summary>
	static GameObject moving (float x, float y, bool loop) {
		GameObject g = enemy ("mover", x, y);
		en_moving m = g.AddComponent<en_moving> ();
		m.loop = loop;
		m.speeds = new Vector2[] { new Vector2 (-2, -1), new Vector2 (-2, 1) };
		m.delays = new float[] { 1, 1 };
		return g;
	}

	/// <summary>
	/// Each enemy gets enemyforward with speed 2 and is moved under a new root. Engine.prefab then
	/// drops the whole hierarchy from the scene at once.
	/// </summary>
	static Transform wave (string name, params GameObject[] enemies) {
		GameObject g = obj (name, 0, 0);
		foreach (GameObject e in enemies) {
			forward (e);
			e.transform.parent = g.transform;
		}
		return Engine.prefab (g).transform;
	}

	/// <summary>
	/// poss points at the same object's transform, so shots leave from that object's position.
	/// </summary>
	static en_shoot2 gun (GameObject g, bulletmoving peluru, float angle, float angle2, int jml, float delay) {
		en_shoot2 s = g.AddComponent<en_shoot2> ();
		s.peluru = peluru;
		s.poss = g.transform;
		s.angle = angle;
		s.angle2 = angle2;
		s.jml = jml;
		s.delay = delay;
		return s;
	}

	static GameObject shooter (string name, float angle, params Vector3[] pos) {
		GameObject g = enemy (name, 0, 0);
		en_startpoint start = g.AddComponent<en_startpoint> ();
		start.angle = angle;
		start.pos = pos;
		return g;
	}

	/// <summary>
	/// The burst child sits at local (x, -0.3) and fires shot at three angles, 0.1 seconds apart.
	/// </summary>
	static en_shoot3 burst (GameObject turret, float x) {
		en_shoot3 s = child (turret, "burst", x, -0.3f).AddComponent<en_shoot3> ();
		s.angle = new float[] { 250, 270, 290 };
		s.delay = new float[] { 0.1f, 0.1f, 0.1f };
		s.alldelay = 0.3f;
		s.peluru = shot;
		return s;
	}

	static void animation (GameObject g, float atak, float del) {
		Animation a = g.AddComponent<Animation> ();
		a.times = new float[] { atak, del };
		a.events = new string[] { "atak", "del" };
	}
}
