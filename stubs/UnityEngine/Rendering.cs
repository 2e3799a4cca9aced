// Stand-in for the Unity engine: rendering placeholders (Renderer, MeshRenderer, Material, Shader,
// Texture, Texture2D, Mesh, MeshFilter, Camera, LayerMask, GUI). Nothing is drawn: they keep what is
// set on them and answer defaults; the camera's point conversions use real orthographic maths.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_sharedMaterial;

		public bool enabled { get; set; } = true;
		public Bounds bounds { get; internal set; }

		public Material sharedMaterial
		{
			get { return m_sharedMaterial; }
			set { m_sharedMaterial = value; }
		}

		// As in Unity, reading .material gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (m_sharedMaterial == null || !m_sharedMaterial.m_instance)
				{
					m_sharedMaterial = m_sharedMaterial != null ? new Material(m_sharedMaterial) : new Material((Shader)null);
					m_sharedMaterial.m_instance = true;
				}
				return m_sharedMaterial;
			}
			set { m_sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader s;
			if (!s_shaders.TryGetValue(name, out s)) s_shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		Shader m_shader;
		internal bool m_instance;

		public Material(Shader shader) { m_shader = shader; }

		internal Material(Material source)
		{
			name = source.name;
			m_shader = source.m_shader;
			mainTexture = source.mainTexture;
			foreach (var kv in source.m_colors) m_colors[kv.Key] = kv.Value;
		}

		public Texture mainTexture { get; set; }

		public void SetColor(string propertyName, Color color) { m_colors[propertyName] = color; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[0];

		// The bounds follow the vertices, as Unity recalculates them when vertices are assigned.
		public Vector3[] vertices
		{
			get { return (Vector3[])m_vertices.Clone(); }
			set
			{
				m_vertices = value ?? new Vector3[0];
				if (m_vertices.Length == 0) { bounds = new Bounds(); return; }
				Vector3 lo = m_vertices[0], hi = m_vertices[0];
				foreach (Vector3 v in m_vertices)
				{
					lo = new Vector3(Math.Min(lo.x, v.x), Math.Min(lo.y, v.y), Math.Min(lo.z, v.z));
					hi = new Vector3(Math.Max(hi.x, v.x), Math.Max(hi.y, v.y), Math.Max(hi.z, v.z));
				}
				bounds = new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}

		public int[] triangles { get; set; } = new int[0];
		public Bounds bounds { get; private set; }
	}

	public class MeshFilter : Component
	{
		Mesh m_mesh;

		public Mesh sharedMesh
		{
			get { return m_mesh; }
			set { m_mesh = value; }
		}

		public Mesh mesh
		{
			get { return m_mesh ?? (m_mesh = new Mesh()); }
			set { m_mesh = value; }
		}
	}

	public class Camera : Behaviour
	{
		// When the scene holds no camera tagged "MainCamera", a blank one stands for the scene's camera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.SceneObjects())
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					var cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return cam;
				}
				GameObject blank = BlankObjects.NewSceneObject("Main Camera", 0);
				blank.tag = "MainCamera";
				return blank.GetComponent<Camera>();
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				var list = new List<Camera>();
				foreach (GameObject go in Engine.SceneObjects())
				{
					if (!go.activeInHierarchy) continue;
					foreach (Camera cam in go.GetComponents<Camera>())
						if (cam.enabled) list.Add(cam);
				}
				return list.ToArray();
			}
		}

		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		public Rect pixelRect
		{
			get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3((position.x - p.x) / p.width, (position.y - p.y) / p.height, position.z);
		}

		// Orthographic projection: the view spans 2*orthographicSize world units vertically; z is the
		// distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 v = ScreenToViewportPoint(position);
			Rect p = pixelRect;
			float h = orthographicSize;
			float aspect = p.height > 0f ? p.width / p.height : 1f;
			var local = new Vector3((v.x * 2f - 1f) * h * aspect, (v.y * 2f - 1f) * h, v.z);
			return transform.TransformPoint(local);
		}

		// The inverse of ScreenToWorldPoint: the screen pixel that shows the world point.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			Rect p = pixelRect;
			float h = orthographicSize;
			float aspect = p.height > 0f ? p.width / p.height : 1f;
			return new Vector3(p.x + (local.x / (h * aspect) + 1f) / 2f * p.width, p.y + (local.y / h + 1f) / 2f * p.height, local.z);
		}
	}

	public struct LayerMask
	{
		static readonly List<string> s_names = new List<string>
		{
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
		};

		// Builtin layers have their Unity numbers; the project's own layers (set up in its editor
		// settings, which are not written) get the next free user layer from 8 on when first asked for.
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			int i = s_names.IndexOf(layerName);
			if (i >= 0) return i;
			if (s_names.Count >= 32) return -1;
			s_names.Add(layerName);
			return s_names.Count - 1;
		}
	}

	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8,
	}

	// Immediate-mode GUI: nothing is drawn and no button is ever pressed.
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;

		public static void Label(Rect position, string text) { }

		public static bool Button(Rect position, string text) { return false; }
	}
}
