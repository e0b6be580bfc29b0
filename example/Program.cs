// The host program: does for the built game what the engine does. It loads LogoLoco, then reads
// commands (one a line, # starts a comment) from standard input or from the file named first.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Host.Boot(null);
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		string line;
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
			Host.Run(line);
		return 0;
	}
}
