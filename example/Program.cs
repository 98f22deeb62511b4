using System;
using UnityEngine;

/// <summary>
/// Starts the game and reads commands, one a line, from standard input (also from a piped file).
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		host.Start();
		string line;
		while (!Engine.Quitted && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line.Trim());
			string output = host.Run(line.Trim());
			if (output != "") Console.WriteLine(output);
		}
		if (!Engine.Quitted) Application.Quit();
	}
}
