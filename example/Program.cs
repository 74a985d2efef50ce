// The host's part, which Unity plays in the game: it builds each scene's objects from the real scripts (standing
// in for the scene files, which are not written), runs frames of 1/60 s and feeds the typed input to them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

// Sets Host.Build as the scene builder, loads build scene 0 and prints one status line. After that
// it reads one command per console line. Host.Run turns each command into changes to Input plus
// some frames, and Status then reads the live scene's scripts and static fields. The builder has
// to be set before the first Step, because Engine.Frame calls it only for a load that is still
// pending.
Engine.sceneBuilder = Host.Build;
// This only marks the level as pending. The Step below builds it and then gives the new scene its
// first frame.
Application.LoadLevel(0);
Host.Step();
Console.WriteLine(Host.Status());
string line;
// Stops at the end of input, when ReadLine gives null, or once a script has called
// Application.Quit.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length > 0) Console.WriteLine(Host.Run(words) ?? Host.Status());
}

public static class Host
{
	// A frame that loads a scene is followed by the new scene's first frame, so that the scene shows started.
	public static void Step() { if (Engine.Frame()) Engine.Frame(); }

	// Runs one command; gives what went wrong, or null.
	public static string Run(string[] words)
	{
		// With no second word, arg is empty and parses as neither a key nor a number, so hold,
		// release, press and frames fall through to the error after the switch.
		string arg = words.Length > 1 ? words[1] : "";
		int count;
		KeyCode key;
		// Enum.TryParse also accepts a number such as "7" that names no KeyCode, and IsDefined
		// rejects it. Case is ignored, so "escape" works.
		bool isKey = Enum.TryParse(arg, true, out key) && Enum.IsDefined(typeof(KeyCode), key);
		switch (words[0])
		{
			case "hold": if (!isKey) break; Input.held.Add(key); return null;
			case "release": if (!isKey) break; Input.held.Remove(key); return null;
			// Engine.Frame clears Input.down after Update, so a pressed key is down for one frame
			// only, while a held key stays until it is released.
			case "press": if (!isKey) break; Input.down.Add(key); Step(); return null;
			case "click": return Click(arg) ? null : "nothing to click named " + arg;
			case "button": return Button(arg) ? null : "no button " + arg + " in this scene";
			case "hit": if (words.Length < 3 || !int.TryParse(words[2], out count)) break; return Hit(arg, count);
			case "frames": if (!int.TryParse(arg, out count)) break; for (int i = 0; i < count; i++) Step(); return null;
			default: return "unknown command " + words[0];
		}
		return "unknown key or number in: " + string.Join(" ", words);
	}

	// Mouse down over the object in one frame, up in the next.
	public static bool Click(string name)
	{
		var target = GameObject.Find(name);
		if (target == null || Camera.main == null) return false;
		Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		Input.mouseDown.Add(0);
		Step();
		// Down and up go in separate frames because each frame clears the mouse sets. True means
		// only that the object and camera were found, not that anything reacted.
		Input.mouseUp.Add(0);
		Step();
		return true;
	}

	// A UI button: the public method of that name on the scene's script that has it, then a frame.
	public static bool Button(string name)
	{
		// Takes the first match in creation order among active objects. DeclaredOnly skips methods
		// that a script only inherits.
		var script = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
			.FirstOrDefault(m => m.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
		if (script == null) return false;
		script.gameObject.SendMessage(name);
		Step();
		return true;
	}

	public static string Hit(string tag, int count)
	{
		var fire = Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy && o.GetComponent<Collider>() != null);
		// Found only while its object is active, and BuildFireLevel creates the Water object
		// inactive.
		var water = Object.FindObjectOfType<Particalcollission>();
		if (fire == null) return "no collider tagged " + tag;
		if (water == null) return "the water is off";
		// All hits land within the current frame, each with the fire object as the message
		// argument.
		for (int i = 0; i < count; i++) water.gameObject.SendMessage("OnParticleCollision", fire);
		return null;
	}

	public static string Status()
	{
		string status = "[" + Application.loadedLevelName + "]";
		var select = Object.FindObjectOfType<LevelsScript>();
		if (select != null)
			status += " unlocked: " + string.Join(" ", select.levels.Where(b => b.GetComponent<BoxCollider>().enabled).Select(b => b.name));
		var buttons = Object.FindObjectOfType<ButtonScripts>();
		if (buttons != null)
		{
			var water = buttons.Gasobj.GetComponent<Particalcollission>();
			var s = buttons.states;
			status += " player at " + buttons.player1.transform.position + " " + buttons.player1.runtimeAnimatorController.name
				+ ", health " + playerhealth.playerhlth.ToString("0.00") + ", " + Size(water.Fire1) + ", " + Size(water.Fire2) + ", showing: "
				+ string.Join(" ", new[] { s.butttons, s.CCCanvas, s.pause, s.failed, s.complete, s.loading }.Where(p => p.activeSelf).Select(p => p.name))
				+ (Time.timeScale == 0 ? ", time frozen" : "");
		}
		return status;
	}

	static string Size(GameObject fire)
	{
		var flames = fire.GetComponent<EllipsoidParticleEmitter>();
		return fire.name + " size " + flames.minSize + "-" + flames.maxSize;
	}

	// The scenes: MainMenu, LevelsScene, and one stand-in fire level for every LevelN.
	public static void Build(string scene)
	{
		if (scene == "MainMenu") Obj("Menu").AddComponent<MenuScript>();
		else if (scene == "LevelsScene") BuildLevelSelect();
		else BuildFireLevel();
	}

	static GameObject Obj(string name, bool active = true, Transform parent = null)
	{
		var o = new GameObject(name);
		o.transform.parent = parent;
		o.SetActive(active);
		return o;
	}

	static void BuildLevelSelect()
	{
		var select = Obj("LevelSelect").AddComponent<LevelsScript>();
		var levels = Obj("Levels", true, select.transform).transform;
		// Buttons named 1 to 10 stand at x = 2 to 20 in steps of 2, at z = 10. Back sits at x = 0
		// and is the only button whose collider starts enabled.
		select.levels = Enumerable.Range(1, 10).Select(i => LevelButton(i.ToString(), levels, i)).ToArray();
		LevelButton("back", levels, 0).GetComponent<BoxCollider>().enabled = true;
		Obj("loading", false, select.transform);
		var cam = Obj("Camera");
		// Camera.main looks for this tag. With the camera at the origin, a button's screen point
		// is its world position.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
	}

	static GameObject LevelButton(string name, Transform levels, int x)
	{
		var button = Obj(name, true, levels);
		button.transform.position = new Vector3(2 * x, 0, 10);
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<BoxCollider>().enabled = false;
		return button;
	}

	static void BuildFireLevel()
	{
		// AddComponent runs Awake at once, before any field below is set, so these scripts first
		// see the wiring in Start.
		var states = Obj("GAMEStates").AddComponent<GAMEStates>();
		states.failed = Obj("FailedPanel", false);
		states.pause = Obj("PausePanel", false);
		states.complete = Obj("CompletePanel", false);
		states.loading = Obj("Loading", false);
		states.butttons = Obj("Buttons");
		states.CCCanvas = Obj("RccCanvas");
		var buttons = Obj("ButtonScripts").AddComponent<ButtonScripts>();
		// ButtonScripts gets the same panel objects as GAMEStates, so both scripts toggle one set
		// of panels, which start hidden while the HUD is shown.
		buttons.states = states;
		buttons.PausePanel = states.pause;
		buttons.FailedPanel = states.failed;
		buttons.CompletePanel = states.complete;
		buttons.loading = states.loading;
		buttons.RccCanvas = states.CCCanvas;
		buttons.WaterBtn = Obj("WaterBtn");
		buttons.JoyStick = Obj("JoyStick");
		buttons.cntrolfrick = Obj("cntrolfrick");
		buttons.Cam1 = Obj("Cam1");
		buttons.Cam2 = Obj("Cam2", false);
		var player = Obj("Player");
		buttons.player1 = player.AddComponent<Animator>();
		var walk = player.AddComponent<PlayerMove1>();
		walk.player1 = buttons.player1;
		walk.Walk = Anim("Walk");
		walk.FireStand = Anim("FireStand");
		var spray = player.AddComponent<PlayerGas>();
		spray.enabled = false;
		spray.player1 = buttons.player1;
		spray.FireWalk = Anim("FireWalk");
		spray.Fireidle = Anim("Fireidle");
		var health = Obj("HealthBar").AddComponent<playerhealth>();
		health.states = states;
		health.helthtxt = health.transform;
		buttons.fireobj = Obj("Hose", false, player.transform);
		// Water is inactive when its script is added, so that script gets no Awake here and
		// FindObjectOfType cannot see it.
		buttons.Gasobj = Obj("Water", false, player.transform);
		var water = buttons.Gasobj.AddComponent<Particalcollission>();
		water.states = states;
		water.Fire1 = Fire("Fire1", "DestroyFire1");
		water.Fire2 = Fire("Fire2", "DestroyFire2");
	}

	public static RuntimeAnimatorController Anim(string name) { return new RuntimeAnimatorController { name = name }; }

	static GameObject Fire(string name, string tag)
	{
		var fire = Obj(name);
		fire.tag = tag;
		fire.AddComponent<BoxCollider>();
		var flames = fire.AddComponent<EllipsoidParticleEmitter>();
		flames.minSize = 15;
		flames.maxSize = 20;
		return fire;
	}
}
