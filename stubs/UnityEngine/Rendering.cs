// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// rendering, particles and audio keep their state only (nothing is drawn or heard):
// Renderer, Material, Shader, Texture, Mesh, Camera, Light, Terrain, ParticleEmitter, AudioSource.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		bool m_Enabled = true;
		Material m_Material;
		bool m_Owned;   // m_Material is this renderer's own instance

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		// This renderer's own copy of its material, made on first use.
		public Material material
		{
			get
			{
				if (m_Owned && m_Material != null) return m_Material;
				Material shared = m_Material;
				Material m = shared != null ? new Material(shared) : new Material(Shader.Find("Diffuse"));
				m.name = (shared != null ? shared.name : "Default-Diffuse") + " (Instance)";
				m_Material = m;
				m_Owned = true;
				return m;
			}
			set
			{
				m_Material = value;
				m_Owned = true;
			}
		}

		// Size from the transform's lossy scale, centred on its position.
		public Bounds bounds { get { return new Bounds(transform.position, Collider.Abs(transform.lossyScale)); } }

		internal override void AfterClone()
		{
			// The clone shares the original's material until it asks for its own.
			m_Owned = false;
		}
	}

	public class MeshRenderer : Renderer { }

	public sealed class TrailRenderer : Renderer { }

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();

		Shader() { }

		public static Shader Find(string name)
		{
			if (name == null) return null;
			Shader s;
			// Any name, known or not, gets a shader here. Unity's Shader.Find returns null when no
			// shader has that name.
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
		Texture m_MainTexture;
		Vector2 m_MainTextureOffset;

		public Material(Shader shader) { m_Shader = shader; }

		public Material(Material source)
		{
			m_Shader = source.m_Shader;
			m_Name = source.m_Name;
			foreach (KeyValuePair<int, Color> kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
			m_MainTexture = source.m_MainTexture;
			m_MainTextureOffset = source.m_MainTextureOffset;
		}

		internal override Object CloneAsset() { return new Material(this); }

		public Shader shader { get { return m_Shader; } set { m_Shader = value; } }

		public Texture mainTexture { get { return m_MainTexture; } set { m_MainTexture = value; } }
		public Vector2 mainTextureOffset { get { return m_MainTextureOffset; } set { m_MainTextureOffset = value; } }

		public void SetColor(string propertyName, Color color) { m_Colors[Shader.PropertyToID(propertyName)] = color; }
		public void SetColor(int nameID, Color color) { m_Colors[nameID] = color; }
		public Color GetColor(int nameID) { Color c; return m_Colors.TryGetValue(nameID, out c) ? c : Color.white; }
	}

	public class Texture : Object { }

	public sealed class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are dropped. Unity's Texture2D keeps them as its width and height.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public sealed class Mesh : Object { }

	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;
		/// <summary>
		/// An assigned mesh is returned as it is. Unity's MeshFilter.mesh gives back a copy of the
		/// shared mesh on first access, and makes a new mesh only when none is assigned.
		/// </summary>
		public Mesh mesh { get { if (m_Mesh == null) m_Mesh = new Mesh(); return m_Mesh; } set { m_Mesh = value; } }
	}

	public sealed class Camera : Behaviour
	{
		float m_FieldOfView = 60f;
		float m_Near = 0.3f;
		float m_Far = 1000f;
		int m_CullingMask = -1;
		float[] m_LayerCullDistances = new float[32];

		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		public float nearClipPlane { get { return m_Near; } set { m_Near = value; } }
		public float farClipPlane { get { return m_Far; } set { m_Far = value; } }
		public float far { get { return m_Far; } set { m_Far = value; } }
		public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
		public float[] layerCullDistances
		{
			get { return (float[])m_LayerCullDistances.Clone(); }
			set { if (value != null && value.Length == 32) m_LayerCullDistances = (float[])value.Clone(); else Debug.LogError("Array needs to contain exactly 32 floats for layerCullDistances."); }
		}

		// A ray from the near plane through the screen point (pixels), along the camera's frustum.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float w = Screen.width, h = Screen.height;
			float nx = position.x / w * 2f - 1f, ny = position.y / h * 2f - 1f;
			float aspect = h > 0f ? w / h : 1f;
			float tan = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 origin = transform.position + transform.rotation * new Vector3(nx * tan * aspect * m_Near, ny * tan * m_Near, m_Near);
			return new Ray(origin, origin - transform.position);
		}
	}

	public sealed class Light : Behaviour { }

	public sealed class Terrain : MonoBehaviour
	{
		float m_HeightmapPixelError = 5f;
		public float heightmapPixelError { get { return m_HeightmapPixelError; } set { m_HeightmapPixelError = value; } }
	}

	// Keeps its settings only; nothing is emitted, moved or drawn.
	public class ParticleEmitter : Component
	{
		bool m_Emit = true;
		float m_MinSize = 0.1f, m_MaxSize = 0.1f, m_MinEnergy = 3f, m_MaxEnergy = 3f, m_MinEmission = 50f, m_MaxEmission = 50f;
		Vector3 m_WorldVelocity, m_LocalVelocity;

		public bool emit { get { return m_Emit; } set { m_Emit = value; } }
		public float minSize { get { return m_MinSize; } set { m_MinSize = value; } }
		public float maxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }
		public float minEnergy { get { return m_MinEnergy; } set { m_MinEnergy = value; } }
		public float maxEnergy { get { return m_MaxEnergy; } set { m_MaxEnergy = value; } }
		public float minEmission { get { return m_MinEmission; } set { m_MinEmission = value; } }
		public float maxEmission { get { return m_MaxEmission; } set { m_MaxEmission = value; } }
		public Vector3 worldVelocity { get { return m_WorldVelocity; } set { m_WorldVelocity = value; } }
		public Vector3 localVelocity { get { return m_LocalVelocity; } set { m_LocalVelocity = value; } }

		/// <summary>
		/// This stub has an empty body, so no particle is made. Unity's legacy ParticleEmitter.Emit
		/// adds one particle with these values.
		/// </summary>
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) { }
	}

	public sealed class AudioClip : Object
	{
		AudioClip() { }
	}

	public sealed class AudioSource : Behaviour
	{
		float m_Volume = 1f;
		bool m_Playing;

		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public bool isPlaying { get { return m_Playing; } }

		/// <summary>
		/// Only sets the flag, and nothing clears it but Stop. In Unity, isPlaying turns false on
		/// its own once the clip has finished.
		/// </summary>
		public void Play() { m_Playing = true; }
		public void Stop() { m_Playing = false; }
	}
}
