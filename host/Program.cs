// The start: plays Unity's part. Loads main_menu, then runs the commands read from standard input.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs_file = "playerprefs.txt";
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--prefs")
			{
				prefs_file = args[i + 1];
			}
		}
		Runner.start(prefs_file, Environment.TickCount);
		string line;
		while (!UnityEngine.Engine.quit_requested && (line = Console.ReadLine()) != null)
		{
			try
			{
				Runner.run(line);
			}
			catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
			{
				Console.WriteLine("? " + e.Message + " (see README for the commands)");
			}
		}
		return 0;
	}
}
