using System;
using UnityEngine;

// Plays the game from typed commands, one a line (see README.md): `dotnet run --project example`.
public static class Program
{
	public static void Main(string[] args)
	{
		int prefs = Array.IndexOf(args, "--prefs");
		Host.Start(Array.IndexOf(args, "--android") >= 0, prefs >= 0 && prefs + 1 < args.Length ? args[prefs + 1] : null);
		string line;
		while (!Application.quitCalled && (line = System.Console.ReadLine()) != null)
			Host.Run(line);
		if (Application.quitCalled)
			System.Console.WriteLine("quit");
	}
}
