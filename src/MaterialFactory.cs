using UnityEngine;

/// <summary>
/// Paints car models: the body gets the material of the chosen paint.
/// </summary>
public static class MaterialFactory
{
	public static void SetupForView(CarInfo carInfo, GameObject car, PaintInfo paint)
	{
		Transform body = car.transform.FindChild("Body");
		if (body != null && body.renderer != null)
		{
			Material material = new Material(Shader.Find("Diffuse"));
			material.name = carInfo.Alias + "_Paint" + paint.Id;
			body.renderer.material = material;
		}
	}
}
