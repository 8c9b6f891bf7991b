/// <summary>
/// A kind of goods (coins, a car, EXP coins, N2O, a paint); see TypeInfoData.
/// </summary>
public class TypeInfo {
	private int mId;

	public TypeInfo(int id){
		mId = id;
	}

	public int Id{
		get{ return mId; }
	}
}
