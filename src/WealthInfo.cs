/// <summary>
/// What one unit of a kind of goods (goodID, a TypeInfoData id) adds to the player's wealth.
/// </summary>
public class WealthInfo {
	public int goodID;
	public int GID;
	public int wealth;

	public WealthInfo(int goodID, int gid, int wealth){
		this.goodID = goodID;
		GID = gid;
		this.wealth = wealth;
	}
}
