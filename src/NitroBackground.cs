/*
 * Scrolls its own material's texture offset along y by 0.2 every frame, wrapping it to 0 once it
 * reaches 1.
 */
using UnityEngine;

public class NitroBackground : MonoBehaviour
{
	private Material material;
	
	private void Start()
	{
		material = gameObject.renderer.material;
	}
	
	private void Update()
	{
		Vector2 offset = material.mainTextureOffset;
		offset.y += 0.2f;
		
		if(offset.y >= 1.0f)
			offset.y = 0;
		
		material.mainTextureOffset = offset;
	}
}
