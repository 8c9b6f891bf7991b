/// <summary>
/// A track; TrackPic names its picture ("mini" + TrackPic is the map sprite).
/// </summary>
public class TrackInfo {
	private int mId;
	private string mName;
	private string mPic;

	public TrackInfo(int id, string name, string pic){
		mId = id;
		mName = name;
		mPic = pic;
	}

	public int Id{
		get{ return mId; }
	}

	public string TrackName{
		get{ return mName; }
	}

	public string TrackPic{
		get{ return mPic; }
	}
}
