// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// rendering, particles and audio keep their state only (nothing is drawn or heard):
// Renderer, Material, Shader, Texture, Mesh, Camera, Light, Terrain, ParticleEmitter, AudioSource.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		bool m_Enabled = true;
		Material[] m_Materials = new Material[1];
		bool[] m_Owned = new bool[1];   // slot holds this renderer's own instance

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }

		// This renderer's own copy of its first material, made on first use.
		public Material material
		{
			get { return Instance(0); }
			set
			{
				if (m_Materials.Length == 0) { m_Materials = new Material[1]; m_Owned = new bool[1]; }
				m_Materials[0] = value;
				m_Owned[0] = true;
			}
		}

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set
			{
				if (m_Materials.Length == 0) { m_Materials = new Material[1]; m_Owned = new bool[1]; }
				m_Materials[0] = value;
				m_Owned[0] = false;
			}
		}

		public Material[] materials
		{
			get
			{
				Material[] a = new Material[m_Materials.Length];
				for (int i = 0; i < a.Length; i++) a[i] = Instance(i);
				return a;
			}
			set
			{
				m_Materials = value == null ? new Material[0] : (Material[])value.Clone();
				m_Owned = new bool[m_Materials.Length];
				for (int i = 0; i < m_Owned.Length; i++) m_Owned[i] = true;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set
			{
				m_Materials = value == null ? new Material[0] : (Material[])value.Clone();
				m_Owned = new bool[m_Materials.Length];
			}
		}

		Material Instance(int i)
		{
			if (i >= m_Materials.Length) return null;
			if (m_Owned[i] && m_Materials[i] != null) return m_Materials[i];
			Material shared = m_Materials[i];
			Material m = shared != null ? new Material(shared) : new Material(Shader.Find("Diffuse"));
			m.name = (shared != null ? shared.name : "Default-Diffuse") + " (Instance)";
			m_Materials[i] = m;
			m_Owned[i] = true;
			return m;
		}

		// Size from the transform's lossy scale, centred on its position.
		public Bounds bounds { get { return new Bounds(transform.position, Collider.Abs(transform.lossyScale)); } }

		internal override void AfterClone()
		{
			// The clone shares the original's materials until it asks for its own.
			m_Owned = new bool[m_Materials.Length];
		}
	}

	public class MeshRenderer : Renderer { }

	public sealed class TrailRenderer : Renderer
	{
		float m_Time = 5f, m_StartWidth = 1f, m_EndWidth = 1f;
		public float time { get { return m_Time; } set { m_Time = value; } }
		public float startWidth { get { return m_StartWidth; } set { m_StartWidth = value; } }
		public float endWidth { get { return m_EndWidth; } set { m_EndWidth = value; } }
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();

		Shader() { }

		public static Shader Find(string name)
		{
			if (name == null) return null;
			Shader s;
			if (!s_Shaders.TryGetValue(name, out s) || s.m_Destroyed)
			{
				s = new Shader();
				s.m_Name = name;
				s_Shaders[name] = s;
			}
			return s;
		}

		public static int PropertyToID(string name)
		{
			int id;
			if (!s_Ids.TryGetValue(name, out id))
			{
				id = s_Ids.Count + 1;
				s_Ids[name] = id;
			}
			return id;
		}
	}

	public class Material : Object
	{
		Shader m_Shader;
		readonly Dictionary<int, Color> m_Colors = new Dictionary<int, Color>();
		readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
		readonly Dictionary<int, Texture> m_Textures = new Dictionary<int, Texture>();
		readonly Dictionary<int, Vector2> m_Offsets = new Dictionary<int, Vector2>();
		readonly Dictionary<int, Vector2> m_Scales = new Dictionary<int, Vector2>();

		public Material(Shader shader) { m_Shader = shader; }

		public Material(Material source)
		{
			m_Shader = source.m_Shader;
			m_Name = source.m_Name;
			foreach (KeyValuePair<int, Color> kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
			foreach (KeyValuePair<int, float> kv in source.m_Floats) m_Floats[kv.Key] = kv.Value;
			foreach (KeyValuePair<int, Texture> kv in source.m_Textures) m_Textures[kv.Key] = kv.Value;
			foreach (KeyValuePair<int, Vector2> kv in source.m_Offsets) m_Offsets[kv.Key] = kv.Value;
			foreach (KeyValuePair<int, Vector2> kv in source.m_Scales) m_Scales[kv.Key] = kv.Value;
		}

		internal override Object CloneAsset() { return new Material(this); }

		public Shader shader { get { return m_Shader; } set { m_Shader = value; } }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		static int Id(string name) { return Shader.PropertyToID(name); }

		public void SetColor(string propertyName, Color color) { m_Colors[Id(propertyName)] = color; }
		public void SetColor(int nameID, Color color) { m_Colors[nameID] = color; }
		public Color GetColor(string propertyName) { return GetColor(Id(propertyName)); }
		public Color GetColor(int nameID) { Color c; return m_Colors.TryGetValue(nameID, out c) ? c : Color.white; }

		public void SetFloat(string propertyName, float value) { m_Floats[Id(propertyName)] = value; }
		public void SetFloat(int nameID, float value) { m_Floats[nameID] = value; }
		public float GetFloat(string propertyName) { return GetFloat(Id(propertyName)); }
		public float GetFloat(int nameID) { float f; return m_Floats.TryGetValue(nameID, out f) ? f : 0f; }

		public void SetTexture(string propertyName, Texture texture) { m_Textures[Id(propertyName)] = texture; }
		public void SetTexture(int nameID, Texture texture) { m_Textures[nameID] = texture; }
		public Texture GetTexture(string propertyName) { return GetTexture(Id(propertyName)); }
		public Texture GetTexture(int nameID) { Texture t; return m_Textures.TryGetValue(nameID, out t) ? t : null; }

		public void SetTextureOffset(string propertyName, Vector2 offset) { m_Offsets[Id(propertyName)] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return m_Offsets.TryGetValue(Id(propertyName), out v) ? v : Vector2.zero; }
		public void SetTextureScale(string propertyName, Vector2 scale) { m_Scales[Id(propertyName)] = scale; }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return m_Scales.TryGetValue(Id(propertyName), out v) ? v : Vector2.one; }

		public bool HasProperty(string propertyName) { return HasProperty(Id(propertyName)); }
		public bool HasProperty(int nameID)
		{
			return m_Colors.ContainsKey(nameID) || m_Floats.ContainsKey(nameID) || m_Textures.ContainsKey(nameID);
		}
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public virtual int width { get { return m_Width; } }
		public virtual int height { get { return m_Height; } }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		Vector3[] m_Normals = new Vector3[0];
		Vector2[] m_Uv = new Vector2[0];
		Color[] m_Colors = new Color[0];
		int[] m_Triangles = new int[0];
		Bounds m_Bounds;

		public Mesh() { }

		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])m_Normals.Clone(); } set { m_Normals = value == null ? new Vector3[0] : (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])m_Uv.Clone(); } set { m_Uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }
		public Color[] colors { get { return (Color[])m_Colors.Clone(); } set { m_Colors = value == null ? new Color[0] : (Color[])value.Clone(); } }
		public int[] triangles { get { return (int[])m_Triangles.Clone(); } set { m_Triangles = value == null ? new int[0] : (int[])value.Clone(); } }
		public int vertexCount { get { return m_Vertices.Length; } }
		public Bounds bounds { get { return m_Bounds; } set { m_Bounds = value; } }

		public void Clear()
		{
			m_Vertices = new Vector3[0];
			m_Normals = new Vector3[0];
			m_Uv = new Vector2[0];
			m_Colors = new Color[0];
			m_Triangles = new int[0];
		}

		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0) { m_Bounds = new Bounds(); return; }
			Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
			foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
			m_Bounds = b;
		}

		public void RecalculateNormals()
		{
			m_Normals = new Vector3[m_Vertices.Length];
			for (int i = 0; i < m_Normals.Length; i++) m_Normals[i] = Vector3.up;
		}

		internal override Object CloneAsset()
		{
			Mesh m = new Mesh();
			m.m_Vertices = m_Vertices; m.m_Normals = m_Normals; m.m_Uv = m_Uv; m.m_Colors = m_Colors; m.m_Triangles = m_Triangles; m.m_Bounds = m_Bounds;
			return m;
		}
	}

	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;
		public Mesh mesh { get { if (m_Mesh == null) m_Mesh = new Mesh(); return m_Mesh; } set { m_Mesh = value; } }
		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
	}

	public sealed class Camera : Behaviour
	{
		float m_FieldOfView = 60f;
		float m_Near = 0.3f;
		float m_Far = 1000f;
		float m_Depth;
		float m_Aspect = -1f;
		float m_OrthographicSize = 5f;
		bool m_Orthographic;
		int m_CullingMask = -1;
		float[] m_LayerCullDistances = new float[32];
		Color m_BackgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
		Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		public float nearClipPlane { get { return m_Near; } set { m_Near = value; } }
		public float farClipPlane { get { return m_Far; } set { m_Far = value; } }
		public float near { get { return m_Near; } set { m_Near = value; } }
		public float far { get { return m_Far; } set { m_Far = value; } }
		public float depth { get { return m_Depth; } set { m_Depth = value; } }
		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
		public float[] layerCullDistances
		{
			get { return (float[])m_LayerCullDistances.Clone(); }
			set { if (value != null && value.Length == 32) m_LayerCullDistances = (float[])value.Clone(); else Debug.LogError("Array needs to contain exactly 32 floats for layerCullDistances."); }
		}
		public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
		public Rect rect { get { return m_Rect; } set { m_Rect = value; } }
		public float pixelWidth { get { return Screen.width * m_Rect.width; } }
		public float pixelHeight { get { return Screen.height * m_Rect.height; } }
		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : (pixelHeight > 0f ? pixelWidth / pixelHeight : 1f); }
			set { m_Aspect = value; }
		}
		public void ResetAspect() { m_Aspect = -1f; }

		// The first enabled camera tagged "MainCamera" on an active scene object.
		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
					if (c.gameObject.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (Object o in Engine.FindObjects(typeof(Camera), false))
					if (((Camera)o).enabled) list.Add((Camera)o);
				return list.ToArray();
			}
		}

		// Screen point (pixels; z = distance in front of the camera) to world.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float nx = (position.x - m_Rect.x * Screen.width) / pixelWidth * 2f - 1f;
			float ny = (position.y - m_Rect.y * Screen.height) / pixelHeight * 2f - 1f;
			float z = position.z;
			Vector3 local;
			if (m_Orthographic) local = new Vector3(nx * m_OrthographicSize * aspect, ny * m_OrthographicSize, z);
			else
			{
				float tan = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
				local = new Vector3(nx * tan * aspect * z, ny * tan * z, z);
			}
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float nx, ny;
			if (m_Orthographic)
			{
				nx = l.x / (m_OrthographicSize * aspect);
				ny = l.y / m_OrthographicSize;
			}
			else
			{
				float tan = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
				float z = Math.Abs(l.z) < 1e-6f ? 1e-6f : l.z;
				nx = l.x / (z * tan * aspect);
				ny = l.y / (z * tan);
			}
			return new Vector3(m_Rect.x * Screen.width + (nx + 1f) * 0.5f * pixelWidth, m_Rect.y * Screen.height + (ny + 1f) * 0.5f * pixelHeight, l.z);
		}

		// A ray from the near plane through the screen point, along the camera's frustum.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, m_Near));
			Vector3 dir = m_Orthographic ? transform.forward : origin - transform.position;
			return new Ray(origin, dir);
		}
	}

	public sealed class Light : Behaviour
	{
		Color m_Color = Color.white;
		float m_Intensity = 1f;
		float m_Range = 10f;
		public Color color { get { return m_Color; } set { m_Color = value; } }
		public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
		public float range { get { return m_Range; } set { m_Range = value; } }
	}

	public sealed class Terrain : MonoBehaviour
	{
		float m_HeightmapPixelError = 5f;
		public float heightmapPixelError { get { return m_HeightmapPixelError; } set { m_HeightmapPixelError = value; } }
	}

	// Emit counts the particles; nothing moves or is drawn.
	public class ParticleEmitter : Component
	{
		bool m_Enabled = true;
		bool m_Emit = true;
		float m_MinSize = 0.1f, m_MaxSize = 0.1f, m_MinEnergy = 3f, m_MaxEnergy = 3f, m_MinEmission = 50f, m_MaxEmission = 50f;
		Vector3 m_WorldVelocity, m_LocalVelocity, m_RndVelocity;
		bool m_UseWorldSpace = true;
		int m_ParticleCount;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool emit { get { return m_Emit; } set { m_Emit = value; } }
		public float minSize { get { return m_MinSize; } set { m_MinSize = value; } }
		public float maxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }
		public float minEnergy { get { return m_MinEnergy; } set { m_MinEnergy = value; } }
		public float maxEnergy { get { return m_MaxEnergy; } set { m_MaxEnergy = value; } }
		public float minEmission { get { return m_MinEmission; } set { m_MinEmission = value; } }
		public float maxEmission { get { return m_MaxEmission; } set { m_MaxEmission = value; } }
		public Vector3 worldVelocity { get { return m_WorldVelocity; } set { m_WorldVelocity = value; } }
		public Vector3 localVelocity { get { return m_LocalVelocity; } set { m_LocalVelocity = value; } }
		public Vector3 rndVelocity { get { return m_RndVelocity; } set { m_RndVelocity = value; } }
		public bool useWorldSpace { get { return m_UseWorldSpace; } set { m_UseWorldSpace = value; } }
		public int particleCount { get { return m_ParticleCount; } }

		public void Emit() { m_ParticleCount += (int)Random.Range(m_MinEmission, m_MaxEmission); }
		public void Emit(int count) { m_ParticleCount += Math.Max(0, count); }
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) { m_ParticleCount++; }
		public void ClearParticles() { m_ParticleCount = 0; }
	}

	public sealed class AudioClip : Object
	{
		float m_Length;

		AudioClip() { }

		public float length { get { return m_Length; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip c = new AudioClip();
			c.m_Name = name;
			c.m_Length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
			return c;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		AudioClip m_Clip;
		float m_Volume = 1f, m_Pitch = 1f;
		bool m_Loop, m_Mute, m_PlayOnAwake = true, m_Playing;
		int m_OneShots;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public bool mute { get { return m_Mute; } set { m_Mute = value; } }
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public bool isPlaying { get { return m_Playing; } }

		public void Play() { m_Playing = true; }
		public void Play(ulong delay) { m_Playing = true; }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
		public void PlayOneShot(AudioClip clip) { m_OneShots++; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { m_OneShots++; }
	}

	public sealed class AudioListener : Behaviour
	{
		static float s_Volume = 1f;
		public static float volume { get { return s_Volume; } set { s_Volume = value; } }
		public static bool pause { get; set; }
	}
}
