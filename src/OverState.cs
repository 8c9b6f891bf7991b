/// <summary>
/// Two states, over and repair, with explicit integer values 0 and 1.
/// </summary>
public enum OverState{
	over = 0,
	repair = 1,
}
