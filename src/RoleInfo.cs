/*
 * Describes a role by its ids. Name is looked up through i18n.GetString with the name string id,
 * ArchiveInfo indexes ArchiveInfoData by rank id, and ColorName returns Name unchanged.
 */
using UnityEngine;

public class RoleInfo{
	private int mId;
	private int mGID;
	private int mNameStringId;
	private int mRankId;

	public RoleInfo(){

	}

	public RoleInfo(int id, int gid, int nameStringId, int rankId){
		mId = id;
		mGID = gid;
		mNameStringId = nameStringId;
		mRankId = rankId;
	}

	public int ID{
		get{ return mId; }
	}

	public int GID{
		get{ return mGID; }
	}

	public virtual string Name{
		get{ return i18n.GetString(mNameStringId); }
	}

	public ArchiveInfo ArchiveInfo{
		get{ return ArchiveInfoData.datas[mRankId]; }
	}
	
	public string ColorName{
		get{ return Name; }
	}
}
