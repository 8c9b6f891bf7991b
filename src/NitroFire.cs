/*
 * Animates a nitro flame. Each frame it steps its material's texture offset through four cells and
 * turns the flame about its parent's z axis toward the camera that
 * RaceGhostManager.envCameraManager returns. SetCurrentActiveNitros picks normal or super colors
 * for this flame, the second fire object and the FlashFire, with a separate super tint when isAi
 * is true. OnEnable restores the alpha read in Awake. Awake must run first, since it caches the
 * materials, camera and transforms the other methods use.
 */
using UnityEngine;

public class NitroFire : MonoBehaviour
{
	private const string COLOR_NAME = "_TintColor";
	
	public FlashFire flashFire;
	public GameObject fire2;

	private Material material;
	private Material materialFire2;
	
	[HideInInspector]
	public Transform cameraTransform;
	[HideInInspector]
	public Transform t;
	[HideInInspector]
	public Transform p;
	
	private Color orgColor;
	private float orgAlpha;
	private float currentTime;
	private int colorId;
	public float alphaTime = 4.0f;
	public float timeFactor = 1;
	private static Color32 color_normal = new Color32(0x0b, 0x2d, 0x22, 0x80); 
	private static Color32 color_super = new Color32(0x80, 0x80, 0x80, 0x80);

	public static Color32 color_super_fire1 = new Color32(0x3d, 0x56, 0x00, 0x45);
	public static Color32 color_normal_fire1 = new Color32(0x2A, 0x41, 0x27, 0x45);

	public static Color32 color_super_fire2 = new Color32(0x80, 0x80, 0x80, 0x80);
	public static Color32 color_normal_fire2 = new Color32(0x0B, 0x2D, 0x22, 0x80);
	public static Color32 color_super_ai = new Color32(0xff, 0x30, 0x00, 0x4d);

	/// <summary>
	/// Nitros the color.
	/// </summary>
	/// <value>The color of the nitro.</value>
	private Color NitroColor {
		get
		{
			return orgColor;
		}
		
		set
		{
			orgColor = value;
			material.SetColor(COLOR_NAME, orgColor);
		}
	}
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		// colorId caches the property ID for _TintColor; the NitroColor setter passes the name
		// instead, which addresses the same property.
		colorId = Shader.PropertyToID(COLOR_NAME);
		material = gameObject.renderer.material;
		cameraTransform = RaceGhostManager.envCameraManager.GetCurrentCamera ().transform;
		t = transform;
		p = t.parent;
		
		// The starting tint alpha is kept so that OnEnable can restore it each time the flame is
		// enabled.
		orgColor = material.GetColor(colorId);
		orgAlpha = orgColor.a;

		materialFire2 = fire2.renderer.material;
	}
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		//只有加速驱动时才会打开, 好像会默认调用一次
		currentTime = 0;
		orgColor.a = orgAlpha;
		material.SetColor(colorId, orgColor);
	}

	/// <summary>
	/// Sets the state of the current active nitros.
	/// </summary>
	/// <param name="activeNitros">Active nitros.</param>
	public void SetCurrentActiveNitros (int activeNitros, bool isAi)
	{
		//氮气类型 这个是气球
		if (activeNitros >= 2) {
			// Two or more active nitros count as super, so 2 gives the super colors while 1 or 0
			// gives the normal ones.
			NitroColor = !isAi ? color_super : color_super_ai;
			materialFire2.SetColor (COLOR_NAME, color_super_fire2);
			flashFire.SetColor (color_super_fire1);
		} else {
			NitroColor = color_normal;
			materialFire2.SetColor (COLOR_NAME, color_normal_fire2);
			flashFire.SetColor (color_normal_fire1);
		}
		
		currentTime = 0;
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update()
	{
		// Below a time scale of 0.5, both the texture animation and the rotation stop.
		if (Time.timeScale<0.5f)
			return;

		currentTime += Time.deltaTime;
		
		Vector2 offset = material.mainTextureOffset;
		// x alternates between 0 and 0.5, and each time x wraps, y steps by 0.5, visiting (0,0),
		// (0.5,0), (0,0.5) and (0.5,0.5) before repeating.
		offset.x += 0.5f;
		
		if(offset.x >= 1.0f)
		{
			offset.x = 0;
			offset.y += 0.5f;
			
			if(offset.y >= 1.0f)
				offset.y = 0;
		}
		
		material.mainTextureOffset = offset;
		
		//旋转到摄像机对应位置，//只有加速驱动时才会转动
		if (null != cameraTransform)
		{
			// Atan2(x, y) of the camera position in parent space gives the angle from the parent's
			// y axis toward x. Setting z to its negative turns the flame toward the camera while
			// keeping its x and y rotation.
			Vector3 dir = p.InverseTransformPoint(cameraTransform.position);
			float angle = Mathf.Atan2(dir.x, dir.y) * Mathf.Rad2Deg;
			dir = t.localEulerAngles;
			dir.z = -angle;
			t.localEulerAngles = dir;
		}
	}
}
