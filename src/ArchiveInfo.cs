/// <summary>
/// A rank. Rank 0 is where every player starts; passing the n-th exam level gives rank n.
/// </summary>
public class ArchiveInfo {
	private int mId;
	private int mGID;
	private string mName;
	private string mIconLarge;
	private string mIconForeground;
	private int mSkillPoint;
	private float mN2OAddon;

	public ArchiveInfo(int id, int gid, string name, string iconLarge, string iconForeground, int skillPoint, float n2oAddon){
		mId = id;
		mGID = gid;
		mName = name;
		mIconLarge = iconLarge;
		mIconForeground = iconForeground;
		mSkillPoint = skillPoint;
		mN2OAddon = n2oAddon;
	}

	public int Id{
		get{ return mId; }
	}

	public string ArchiveName{
		get{ return mName; }
	}

	public string IconLarge{
		get{ return mIconLarge; }
	}

	public string IconForeground{
		get{ return mIconForeground; }
	}

	/// <summary>
	/// Skill points an online player needs to be shown with this rank.
	/// </summary>
	public int SkillPoint{
		get{ return mSkillPoint; }
	}

	/// <summary>
	/// Speed the hero's nitro adds at this rank (an AI's nitro adds 10).
	/// </summary>
	public float N2OAddon{
		get{ return mN2OAddon; }
	}
}
