// Starts the game at the menu and reads commands, one a line, until the input ends or the game quits.
using System;
using UnityEngine;

var game = new Game ();
for (string line; !Engine.quit && (line = Console.ReadLine ()) != null;) {
	try {
		string shown = game.Command (line);
		if (shown != null)
			Console.WriteLine (shown);
	} catch (Exception e) {
		Console.WriteLine (e.Message);
	}
}
