// Placeholders for the game art that is not here (named clips, blank textures and sprites, plain materials), and the small builders both scenes use.
using UnityEngine;
using UnityEngine.UI;

public static class Art
{
	/// <summary>
	/// Sample count is seconds × 44100 at 44100 Hz, mono and not streamed; the cast truncates, so
	/// 0.3 s gives 13230 samples.
	/// </summary>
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
		// The sprite spans the whole 2×2 texture from texture(name), with its pivot at the centre.
		Sprite sprite = Sprite.Create(texture(name), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
		sprite.name = name;
		return sprite;
	}

	public static Material material(string name)
	{
		// The name is used both as the shader to look up and as the material's name.
		Material mat = new Material(Shader.Find(name));
		mat.name = name;
		return mat;
	}

	public static GameObject child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			// Parenting with worldPositionStays false keeps the new object's local values, so
			// callers can set localPosition afterwards and get exactly those offsets.
			go.transform.SetParent(parent.transform, false);
		}
		return go;
	}

	public static T add<T>(GameObject parent, string name, string tag = null) where T : Component
	{
		GameObject go = child(parent, name);
		// A null tag leaves the object untagged; any tag given must exist in the project's tag
		// list.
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

	public static AnimationCurve curve()
	{
		// A straight line from (0, 0) to (1, 1).
		return new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
	}

	public static Text value_label(GameObject parent, string name, show_values.value_type type)
	{
		Text text = Art.text(parent, name);
		show_values values = text.gameObject.AddComponent<show_values>();
		values.type = type;
		values.text = text;
		return text;
	}

	public static void store_item(GameObject parent, string name, int count, int price)
	{
		purchase_meta meta = Art.add<purchase_meta>(parent, name);
		meta.number_of_items = count;
		meta.price = price;
		// The price label is a child of the button, named after it with "_price".
		meta.text_label = Art.text(meta.gameObject, name + "_price");
	}

	// The item store's buy buttons.
	public static void store_items(GameObject store_panel)
	{
		store_item(store_panel, "medic_pack_btn", 2, 200);
		store_item(store_panel, "air_strike_pack_btn", 2, 300);
		store_item(store_panel, "armour_btn", 1, 500);
	}

	// The six coin packs that Purchaser sells, with their coins and prices shown.
	public static nec_selection coin_packs(GameObject nec_panel)
	{
		nec_selection packs = nec_panel.AddComponent<nec_selection>();
		packs.coins_count = new int[] { 500, 1200, 3000, 7500, 20000, 50000 };
		packs.buy_prices = new string[] { "$0.99", "$1.99", "$3.99", "$7.99", "$14.99", "$29.99" };
		packs.pack_coins_text_fields = new Text[6];
		packs.pack_price_text_fields = new Text[6];
		// Six slots, one per entry of the coin and price arrays; names count from 1, so p = 0
		// makes "pack_1_coins" and "pack_1_price".
		for (int p = 0; p < 6; p++)
		{
			packs.pack_coins_text_fields[p] = text(nec_panel, "pack_" + (p + 1) + "_coins");
			packs.pack_price_text_fields[p] = text(nec_panel, "pack_" + (p + 1) + "_price");
		}
		return packs;
	}
}
