// The start: does the game's part for one map. It takes the settings from its arguments, such as
// mapSize=Large players=3 seed=7 playerLevel=33, sets them on the engine's stand-in, calls the
// script's Main() and prints the record.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		RMScript script = new RMScript();
		foreach (string arg in args)
		{
			string[] pair = arg.Split(new char[] { '=' }, 2);
			if (pair[0] == "players")
			{
				// The players besides gaia.
				script.cNumberPlayers = int.Parse(pair[1]) + 1;
			}
			else if (pair[0] == "seed")
			{
				script.Seed = int.Parse(pair[1]);
			}
			else
			{
				script.Variables[pair[0]] = pair[1];
			}
		}
		script.Main();
		foreach (string line in RandomMap.Record)
		{
			Console.WriteLine(line);
		}
	}
}
