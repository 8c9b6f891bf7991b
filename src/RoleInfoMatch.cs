/*
 * Role whose Name returns a string set through SetName rather than a lookup.
 */
using UnityEngine;

public class RoleInfoMatch : RoleInfo
{
	private string name;
	public RoleInfoMatch()
	{
	}
	
	public override string Name{
		get{ return name; }
	}

	public void SetName(string n)
	{
		name = n;
	}
}
