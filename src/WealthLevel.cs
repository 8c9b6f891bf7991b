/// <summary>
/// A wealth tier (WealthLevelData): reached from wealthBegin on; multiples scales daily rewards.
/// </summary>
public class WealthLevel {
	public int id;
	public int gid;
	public int nameId;
	public int wealthBegin;
	public float multiples;

	public WealthLevel(int id, int gid, int nameId, int wealthBegin, float multiples){
		this.id = id;
		this.gid = gid;
		this.nameId = nameId;
		this.wealthBegin = wealthBegin;
		this.multiples = multiples;
	}
}
