// Test helper: a fresh start of the game on its own prefs file, driven by the host's commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
	readonly string prefs_file = Path.GetTempFileName();

	// saved: prefs as "key=value" (a whole number is saved as an int, else as a string).
	public Play(params string[] saved)
	{
		File.WriteAllLines(prefs_file, saved.Select(entry => entry.Split('=')).Select(kv => kv[0] + (int.TryParse(kv[1], out _) ? "\tint\t" : "\tstring\t") + kv[1]));
		Engine.output = null;
		Engine.log.Clear();
		Engine.errors.Clear();
		Runner.start(prefs_file, 7);
	}

	// A new launch of the app on the same saved prefs.
	public void relaunch()
	{
		Runner.start(prefs_file, 7);
	}

	// Runs the command lines and returns what they printed.
	public string run(params string[] lines)
	{
		int from = Engine.log.Count;
		foreach (string line in lines)
		{
			Runner.run(line);
		}
		return string.Join("\n", Engine.log.Skip(from));
	}

	// From the main menu into a level, as a player goes: missions, levels, weapon selection, store, play.
	public string start_level(int mission, int level)
	{
		if (find("languages_panel").activeInHierarchy)
		{
			run("click main_menu language_selection_panel 0");
		}
		return run("click main_menu play_btn_presssed", "click main_menu mission_btn_pressed " + mission, "click main_menu level_btn_pressed " + level,
			"click Weapon_Selection next_pressed", "click store_panel play_btn_pressed", "wait 3");
	}

	public GameObject find(string name)
	{
		return Runner.find(name);
	}

	public T get<T>(string name) where T : Component
	{
		return Runner.find(name).GetComponent<T>();
	}

	public string text(string name)
	{
		return get<UnityEngine.UI.Text>(name).text;
	}

	// A game call that would hang the game: it runs on a thread of its own, which is given a few seconds.
	public static void returns(Action call)
	{
		Exception error = null;
		System.Threading.Thread thread = new System.Threading.Thread(() => { try { call(); } catch (Exception e) { error = e; } });
		thread.IsBackground = true;
		thread.Start();
		Assert.True(thread.Join(5000), "the call does not return");
		Assert.Null(error);
	}

	public void Dispose()
	{
		File.Delete(prefs_file);
		Assert.Empty(Engine.errors);
	}
}
