// Plays the engine's part: loads the scene that Unity would load, then presses banner's buttons and moves
// the engine's clock, one command a line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class game {
	// Builds the scene: main, typemenu and its Text, the video button, banner, DeactivatorAndroid.
	public static GameObject[] load()
	{
		GameObject mainobject = new GameObject("main");
		mainobject.AddComponent<main>();
		GameObject menuobject = new GameObject("typemenu");
		typemenu menu = menuobject.AddComponent<typemenu>();
		menu.has = menuobject.AddComponent<Text>();
		GameObject videobutton = new GameObject("videobutton");
		GameObject bannerobject = new GameObject("banner");
		banner ads = bannerobject.AddComponent<banner>();
		ads.videobutton = videobutton;
		ads.typemenu = menu;
		GameObject deactivator = new GameObject("DeactivatorAndroid");
		deactivator.AddComponent<DeactivatorAndroid>();
		return new GameObject[] { mainobject, menuobject, videobutton, bannerobject, deactivator };
	}

	static void Main()
	{
		GameObject[] scene = load();
		Console.WriteLine("DeactivatorAndroid active: " + scene[4].activeSelf);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			float seconds;
			if (line == "showinster") banner.ins.showinster();
			else if (line == "checkvideos") banner.ins.checkvideos();
			else if (line == "showvideo") banner.ins.showvideo();
			else if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Time.Step(seconds);
			else Console.WriteLine("commands: showinster, checkvideos, showvideo, or a number of seconds to wait");
			Console.WriteLine("time " + Time.time + ", showinster " + PlayerPrefs.GetInt("showinster")
				+ ", interstitials shown " + AdMob.shown + ", video button active " + banner.ins.videobutton.activeSelf
				+ ", hints " + main.ins.hintnumber + ", typemenu text '" + banner.ins.typemenu.has.text + "'");
		}
	}
}
