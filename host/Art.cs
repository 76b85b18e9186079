// Placeholders for the game's art, which is not here: named clips, blank textures and sprites, plain materials.
using UnityEngine;
using UnityEngine.UI;

public static class Art
{
	public static AudioClip clip(string name, float seconds = 1f)
	{
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}

	public static Texture2D texture(string name)
	{
		Texture2D tex = new Texture2D(2, 2);
		tex.name = name;
		return tex;
	}

	public static Sprite sprite(string name)
	{
		Sprite sprite = Sprite.Create(texture(name), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
		sprite.name = name;
		return sprite;
	}

	public static Material material(string name)
	{
		Material mat = new Material(Shader.Find(name));
		mat.name = name;
		return mat;
	}

	public static GameObject child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		return go;
	}

	public static T add<T>(GameObject parent, string name, string tag = null) where T : Component
	{
		GameObject go = child(parent, name);
		if (tag != null)
		{
			go.tag = tag;
		}
		return go.AddComponent<T>();
	}

	public static Text text(GameObject parent, string name, string value = "")
	{
		Text text = add<Text>(parent, name);
		text.text = value;
		return text;
	}
}
