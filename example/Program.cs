using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Does Unity's part: registers the scenes, starts the menu and plays typed commands from the file
/// given as first argument, or from standard input; at their end the app quits, writing PlayerPrefs.
/// </summary>
public static class Program {

	public static void Main(string[] args)
	{
		MenuScene.Register();
		DriveScenes.Register();
		Host.Output += Console.WriteLine;
		Host.Start("MainScene");
		if(args.Length > 0) {
			using(StreamReader reader = new StreamReader(args[0]))
				Commands.RunAll(reader);
		} else {
			Commands.RunAll(Console.In);
		}
		Host.Quit();
	}
}
