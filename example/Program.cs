/*
 * Reads commands from standard input until it ends, applies each to the scene or to a global
 * setting, then prints whatever is visible.
 */
using System;
using System.Globalization;
using Photon.Pun;
using SA.GoogleDoc;

// The start: loads the table scene, then plays one typed input a line, letting 1.5 s pass after each.
Scene.Load();
Scene.Wait(1.5f);
Console.WriteLine(Scene.Screen());
string line;
while ((line = Console.ReadLine()) != null) {
	// Splitting at the first space only keeps any spaces inside the argument.
	string[] words = line.Trim().Split(' ', 2);
	string arg = words.Length > 1 ? words[1].Trim() : "";
	switch (words[0]) {
		case "tap":
			if (!Scene.Tap(arg)) Console.WriteLine("There is no visible button " + arg + " to tap.");
			break;
		case "back": Scene.Back(); break;
		// The invariant culture makes "wait 0.5" parse with a dot on any locale.
		case "wait": Scene.Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
		case "chips": PlayFabManager.instance.currency.totalChips = int.Parse(arg); break;
		case "ping": PhotonNetwork.ping = int.Parse(arg); break;
		case "lang": Localization.CurrentLanguage = Enum.Parse<LangCode>(arg); break;
		default: Console.WriteLine("Unknown input: " + line); break;
	}
	Scene.Wait(1.5f);
	Console.WriteLine("----\n" + Scene.Screen());
}
