using System;
using UnityEngine;

/// <summary>
/// The Resources prefabs the code loads: a root object with the components the code then looks up,
/// blank placeholder art, serialized fields bound by the Binder.
/// </summary>
public static class Prefabs
{
	public static void Register()
	{
	}
}
