// Stand-in for Unity's rendering types (not the real renderer): cameras, materials, textures and lights keep their values, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		const float near_clip = 0.3f;

		// The first enabled camera on an active scene object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
				{
					Camera cam = o as Camera;
					if (cam != null && cam.enabled && cam.gameObject.activeInHierarchy && cam.gameObject.tag == "MainCamera")
					{
						return cam;
					}
				}
				return null;
			}
		}

		// A ray from the near plane through a screen pixel, for a perspective camera of fieldOfView (vertical).
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			float x = (position.x / Screen.width * 2f - 1f) * tan * aspect;
			float y = (position.y / Screen.height * 2f - 1f) * tan;
			Vector3 local = new Vector3(x, y, 1f);
			Vector3 dir = transform.rotation * local;
			return new Ray(transform.position + dir * near_clip, dir.normalized);
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			Shader shader = new Shader();
			shader.name = name;
			return shader;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		internal Renderer owner;

		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material(Shader shader)
		{
			this.shader = shader;
			if (shader != null)
			{
				name = shader.name;
			}
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
			textures = new Dictionary<string, Texture>(source.textures);
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetColor(string property, Color value) { colors[property] = value; }

		public Color GetColor(string property)
		{
			Color value;
			colors.TryGetValue(property, out value);
			return value;
		}

		public void SetFloat(string property, float value) { floats[property] = value; }

		public float GetFloat(string property)
		{
			float value;
			floats.TryGetValue(property, out value);
			return value;
		}

		public void SetTexture(string property, Texture value) { textures[property] = value; }

		public Texture GetTexture(string property)
		{
			Texture value;
			textures.TryGetValue(property, out value);
			return value;
		}
	}

	public class Renderer : Component
	{
		Material shared;

		public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
		public bool receiveShadows = true;

		// As in Unity, the first read gives this renderer its own copy of the material (a clone of the
		// object makes its own copy again).
		public Material material
		{
			get
			{
				if (shared != null && shared.owner != this)
				{
					shared = new Material(shared);
					shared.name = shared.name + " (Instance)";
					shared.owner = this;
				}
				return shared;
			}
			set { shared = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class Graphics
	{
		// Each Blit is counted, with the material it drew through, so a test can see an image effect ran.
		public static int blit_count;
		public static Material last_material;

		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
			blit_count++;
			last_material = mat;
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientLight;
		public static Color fogColor;
		public static float fogDensity;
	}

	public class Light : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// True when the screen point lies inside pixelInset.
		public bool HitTest(Vector3 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}

	public static class Gizmos
	{
		public static Color color;

		// Nothing is drawn here.
		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off,
		On,
		TwoSided,
		ShadowsOnly,
	}
}
