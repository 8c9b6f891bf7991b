/*
 * On the fastest quality setting, gives every listed road material the Mobile/Diffuse shader,
 * which is looked up once and cached statically, and coarsens the terrain detail.
 */
using UnityEngine;

public class RoadQuality : MonoBehaviour {

	static Shader newShader;

	public MeshRenderer[] roadRenders;

	public Terrain terrain;
	// Use this for initialization
	void Awake () {
		if(QualityManager.IsFastest())
		{
			if(newShader == null)
			{
				newShader = Shader.Find("Mobile/Diffuse");
			}

			for(int i = 0; i < roadRenders.Length; i++)
			{
				roadRenders[i].material.shader = newShader;
			}

			if(terrain != null)
			{
				terrain.heightmapPixelError = 300;
			}

		}

	}
}
