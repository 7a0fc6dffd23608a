// The host's part: builds the two scenes, loads the menu, and carries out typed commands (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Game {

	public Game () {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.scenes [1] = Scenes.Menu;
		Engine.scenes [2] = Scenes.Gameplay;
		Engine.Boot (1);
	}

	/// <summary>Carries out one command; returns the line that show prints, else null.</summary>
	public string Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return null;
		switch (words [0]) {
		case "wait":
			for (int i = (int)Math.Round (float.Parse (words [1]) / 0.02f); i > 0 && !Engine.quit; i--)
				Engine.Frame ();
			return null;
		case "drive":
			Drive (float.Parse (words [1]), float.Parse (words [2]));
			return null;
		case "key":
			Engine.Key (Enum.Parse<KeyCode> (words [1]));
			return null;
		case "show":
			return words.Length > 1 ? Show (words [1]) : Show ();
		}
		Call (words [0], words.Length > 1 ? words [1] : null);
		return null;
	}

	// As a UI button or the Inspector would: the public method NAME, or the public field NAME, of a
	// script of the current scene; then the frame goes on.
	static void Call (string name, string arg) {
		foreach (var script in Engine.objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ()) {
			var method = script.GetType ().GetMethod (name);
			var field = script.GetType ().GetField (name);
			if (method != null)
				Engine.Call (script, name, method.GetParameters ().Select (p => Convert.ChangeType (arg, p.ParameterType)).ToArray ());
			else if (field != null)
				field.SetValue (script, Convert.ChangeType (arg, field.FieldType));
			else
				continue;
			Engine.Frame ();
			return;
		}
		Console.WriteLine ("nothing here has " + name);
	}

	// Moves the car tagged Player towards (x, z) at 10 units a second, facing its way, one frame at a
	// time, until it is there or it can't move (paused, frozen or gone).
	static void Drive (float x, float z) {
		for (var car = GameObject.FindGameObjectWithTag ("Player"); car; car = GameObject.FindGameObjectWithTag ("Player")) {
			Vector3 at = car.transform.position, to = new Vector3 (x, at.y, z) - at;
			var body = car.GetComponent<Rigidbody> ();
			if (to.magnitude < 0.001f || Time.timeScale == 0 || body.isKinematic || body.constraints != RigidbodyConstraints.None)
				return;
			car.transform.rotation = Quaternion.LookRotation (to, Vector3.up);
			car.transform.position = at + to.normalized * Math.Min (0.2f, to.magnitude);
			Engine.Frame ();
		}
	}

	static string Show () {
		var canvas = Engine.objects.First (o => o.name == "Canvas").transform;
		var shown = Engine.objects.Where (o => o.transform.root == canvas && o.transform != canvas && o.activeInHierarchy)
			.Select (o => o.GetComponent<Text> () is Text t ? $"{o.name}=\"{t.text}\"" : o.name);
		return $"scene {Application.loadedLevel} timeScale {Time.timeScale} | {string.Join (" ", shown)} | "
			+ string.Join (" ", PlayerPrefs.saved.Select (p => p.Key + "=" + p.Value));
	}

	static string Show (string name) {
		var o = Engine.objects.FirstOrDefault (x => x.name == name);
		if (!o)
			return name + " not found";
		return $"{name} {(o.activeInHierarchy ? "active" : "inactive")} {o.transform.position} {o.transform.forward}"
			+ string.Concat (o.components.Select (c => " | " + c.GetType ().Name + State (c)));
	}

	static string State (Component c) => c switch {
		Text t => $" text=\"{t.text}\"",
		Image i => $" fillAmount={i.fillAmount:0.00}",
		Button b => $" interactable={b.interactable}",
		Animator a => $" enabled={a.enabled}" + string.Concat (a.bools.Select (p => $" {p.Key}={p.Value}")),
		Animation a => $" isPlaying={a.isPlaying}",
		Rigidbody r => $" isKinematic={r.isKinematic} constraints={r.constraints}",
		AudioSource s => $" clip={s.clip?.name}",
		Behaviour b => $" enabled={b.enabled}",
		_ => ""
	};
}
