/// <summary>
/// A rival built from a ranked online player (ResponseAIInfo); its role carries the player's name.
/// </summary>
public class AIInfoMatch : AIInfo {
	private RoleInfo mRoleInfo;

	/// <summary>
	/// aiId, gId, difficulty, speedLvl and compensate are not used in a race here; crush, block
	/// and unfollow are the contact habits.
	/// </summary>
	public AIInfoMatch(int aiId, int gId, int difficulty, int speedLvl, int carId, int paintId, int group, int compensate, int rotate, int n20Count, string rhythmType, int crush, int block, int unfollow, int maxSpeed, int accele)
		: base(carId, paintId, group, rotate, n20Count, rhythmType, crush, block, unfollow, maxSpeed, accele){
	}

	public RoleInfo RoleInfo{
		get{ return mRoleInfo; }
	}

	public void SetRoleInfo(RoleInfo role){
		mRoleInfo = role;
	}
}
