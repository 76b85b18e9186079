// The command runner of the start (DESIGN.md "The start"): each line is what a user does to the running game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Runner
{
	static bool scenes_added;

	// A fresh start of the game, as launching the app: statics reset, the saved prefs read, main_menu loaded.
	public static void start(string prefs_file, int seed)
	{
		Engine.restart(prefs_file);
		UnityEngine.Random.InitState(seed);
		if (!scenes_added)
		{
			Engine.add_scene("main_menu", MainMenuScene.build);
			Engine.add_scene("1", LevelScene.build);
			scenes_added = true;
		}
		Engine.load_scene("main_menu");
		Engine.step();
	}

	public static void run(string line)
	{
		string[] words = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return;
		}
		Engine.print_line("> " + line.Trim());
		switch (words[0])
		{
			case "click": click(words[1], words[2], words.Length > 3 ? words[3] : null); break;
			case "press": press(words[1]); break;
			case "hold": hold(words[1], number(words[2])); break;
			case "gui": GUI.press(line.Trim().Substring(4).Trim()); Engine.step(); Engine.step(); break;
			case "key": key(words[1], words.Length > 2 ? number(words[2]) : 0f); break;
			case "touch": touch(number(words[1]), number(words[2])); break;
			case "drag": drag(number(words[1]), number(words[2]), 30, 0.25f); break;
			case "aim": aim(words[1]); break;
			case "anim": find(words[1]).GetComponent<Animator>().Play(words[2]); Engine.step(); break;
			case "slide": slide(words[1], number(words[2])); break;
			case "wait": wait(number(words[1])); break;
			case "show": if (words.Length > 1) { show_object(find(words[1])); } else { show_screen(); } break;
			case "prefs": show_prefs(); break;
			case "quit": Application.Quit(); break;
			default: Engine.print_line("unknown command: " + words[0]); break;
		}
	}

	static float number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// The scene object of that name, one on screen first.
	public static GameObject find(string name)
	{
		GameObject hidden = null;
		foreach (GameObject go in Engine.all_objects())
		{
			if (go.name == name)
			{
				if (go.activeInHierarchy)
				{
					return go;
				}
				hidden = hidden ?? go;
			}
		}
		if (hidden == null)
		{
			throw new ArgumentException("no object named " + name);
		}
		return hidden;
	}

	// Frames for that long; while a download is under way they run in real time, so its answer can come.
	static void wait(float seconds)
	{
		for (float t = 0f; t < seconds; t += 1f / 60f)
		{
			Engine.step();
			if (WWW.pending)
			{
				System.Threading.Thread.Sleep(16);
			}
		}
	}

	static void slide(string object_name, float value)
	{
		Slider slider = find(object_name).GetComponent<Slider>();
		slider.value = value;
		slider.onValueChanged.Invoke();
		Engine.step();
	}

	static GameObject find_tag_or_name(string word)
	{
		GameObject go = GameObject.FindGameObjectWithTag(word);
		return go != null ? go : find(word);
	}

	// The object of that name if it is on screen; a hidden one can't be pressed.
	static GameObject on_screen(string object_name)
	{
		GameObject go = find(object_name);
		if (!go.activeInHierarchy)
		{
			Engine.print_line(object_name + " is not on screen");
			return null;
		}
		return go;
	}

	// A UI button whose OnClick calls METHOD on the object: the first of its components with that method.
	static void click(string object_name, string method_name, string arg)
	{
		GameObject go = on_screen(object_name);
		if (go == null)
		{
			return;
		}
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
		{
			foreach (MethodInfo method in script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name != method_name || parameters.Length != (arg == null ? 0 : 1))
				{
					continue;
				}
				object[] values = arg == null ? new object[0] : new object[] { convert(arg, parameters[0].ParameterType) };
				try
				{
					method.Invoke(script, values);
				}
				catch (TargetInvocationException e)
				{
					Engine.report(e, method_name);
				}
				Engine.step();
				return;
			}
		}
		Engine.print_line("no method " + method_name + " on " + object_name);
	}

	// A UI button pressed by its object's name: every listener the scene wired to its onClick runs.
	static void press(string object_name)
	{
		GameObject go = on_screen(object_name);
		if (go == null)
		{
			return;
		}
		Button button = go.GetComponent<Button>();
		if (button == null)
		{
			Engine.print_line(object_name + " is no button");
			return;
		}
		try
		{
			button.onClick.Invoke();
		}
		catch (Exception e)
		{
			Engine.report(e, object_name);
		}
		Engine.step();
	}

	static object convert(string arg, Type type)
	{
		if (type == typeof(string))
		{
			return arg;
		}
		if (type.IsEnum)
		{
			return Enum.Parse(type, arg);
		}
		if (type == typeof(GameObject))
		{
			return find(arg);
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			return find(arg).GetComponent(type);
		}
		return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	static void hold(string object_name, float seconds)
	{
		Button button = find(object_name).GetComponent<Button>();
		button.held = true;
		Engine.run(seconds);
		button.held = false;
		Engine.step();
	}

	static void key(string key_name, float seconds)
	{
		KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), key_name, true);
		Input.set_key(key, true);
		Engine.step();
		if (seconds > 0f)
		{
			Engine.run(seconds);
		}
		Input.set_key(key, false);
		Engine.step();
	}

	static void set_touch(Vector2 position, Vector2 delta, TouchPhase phase)
	{
		Touch touch = new Touch();
		touch.fingerId = 0;
		touch.position = position;
		touch.deltaPosition = delta;
		touch.deltaTime = 1f / 60f;
		touch.phase = phase;
		Input.set_touches(new Touch[] { touch });
	}

	static void touch(float x, float y)
	{
		Vector2 position = new Vector2(x, y);
		set_touch(position, Vector2.zero, TouchPhase.Began);
		Engine.step();
		set_touch(position, Vector2.zero, TouchPhase.Ended);
		Engine.step();
		Input.set_touches(new Touch[0]);
	}

	// A finger put down in the middle of the screen, moved by (dx, dy) pixels in even steps, then held still a moment.
	static void drag(float dx, float dy, int frames, float settle_seconds)
	{
		Vector2 position = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
		set_touch(position, Vector2.zero, TouchPhase.Began);
		Engine.step();
		Vector2 delta = new Vector2(dx / frames, dy / frames);
		for (int i = 0; i < frames; i++)
		{
			position += delta;
			set_touch(position, delta, TouchPhase.Moved);
			Engine.step();
		}
		for (float t = 0f; t < settle_seconds; t += 1f / 60f)
		{
			set_touch(position, Vector2.zero, TouchPhase.Moved);
			Engine.step();
		}
		set_touch(position, Vector2.zero, TouchPhase.Ended);
		Engine.step();
		Input.set_touches(new Touch[0]);
	}

	// Turns the player's look toward the middle of the object with drags of the size MouseLook needs, a few times
	// over, as the sway of the look moves it off a little.
	static void aim(string target_name)
	{
		GameObject target = find_tag_or_name(target_name);
		Vector3 point = target.transform.position;
		SphereCollider sphere = target.GetComponentInChildren<SphereCollider>();
		BoxCollider box = target.GetComponentInChildren<BoxCollider>();
		if (sphere != null)
		{
			point = sphere.transform.position + sphere.transform.rotation * sphere.center;
		}
		else if (box != null)
		{
			point = box.transform.position + box.transform.rotation * box.center;
		}
		MouseLook look = (MouseLook)UnityEngine.Object.FindObjectOfType(typeof(MouseLook));
		Vector3 to_target = (point - Camera.main.transform.position).normalized;
		float yaw = Mathf.Atan2(to_target.x, to_target.z) * Mathf.Rad2Deg;
		float pitch = Mathf.Asin(to_target.y) * Mathf.Rad2Deg;
		for (int i = 0; i < 4; i++)
		{
			float degrees_per_pixel = Camera.main.fieldOfView / 850f * MouseLook.sensitivity;
			drag(Mathf.DeltaAngle(look.rotationXtemp, yaw) / degrees_per_pixel, (pitch - look.rotationYtemp) / degrees_per_pixel, 10, 0.4f);
		}
	}

	// What is on screen: the panels shown and every text shown.
	static void show_screen()
	{
		List<string> panels = new List<string>();
		foreach (GameObject go in Engine.all_objects())
		{
			if (go.activeInHierarchy && go.name.ToLowerInvariant().Contains("panel"))
			{
				panels.Add(go.name);
			}
		}
		Engine.print_line("scene " + Engine.scene_name + ", panels: " + string.Join(", ", panels));
		foreach (GameObject go in Engine.all_objects())
		{
			Text text = go.GetComponent<Text>();
			if (go.activeInHierarchy && text != null && text.enabled && !string.IsNullOrEmpty(text.text))
			{
				Engine.print_line("  " + go.name + ": " + text.text);
			}
		}
	}

	static void show_object(GameObject go)
	{
		Engine.print_line(go.name + (go.activeInHierarchy ? "" : " (hidden)") + " tag " + go.tag + " at " + go.transform.position);
		foreach (Component component in go.GetComponents<Component>())
		{
			Engine.print_line("  " + component.GetType().Name);
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Engine.print_line("    " + field.Name + " = " + field.GetValue(component));
			}
		}
	}

	static void show_prefs()
	{
		foreach (KeyValuePair<string, object> entry in PlayerPrefs.entries())
		{
			Engine.print_line("  " + entry.Key + " = " + entry.Value);
		}
	}
}
