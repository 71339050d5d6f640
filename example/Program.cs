// The console host: plays Unity's part for the game. `dotnet run --project example -- [Opening|Game]`
// builds that scene, runs its first frame, then reads one command a line (see README.md).
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "Opening");
		string strLine;
		while ((strLine = Console.ReadLine()) != null)
			if (!Host.Command(strLine)) return;
		Engine.Quit();
	}
}
