/// <summary>
/// One award race of the day (ResponseAwardRank.matchList): its name, the level whose track it is
/// run on, the direction and the lap count.
/// </summary>
public class EntityAwardRank
{
    public int? matchId { get; set; }

    public string name { get; set; }

    /// <summary>
    /// LevelInfo.Id of the level whose track is raced.
    /// </summary>
    public int? levelId { get; set; }

    /// <summary>
    /// 0 forward, any other value reverse.
    /// </summary>
    public int? trackDir { get; set; }

    public int? trackLap { get; set; }

    public string GetRoadName()
    {
        return LevelInfoManager.GetLevelInfoByLevelId(levelId.Value).TrackInfo.TrackName;
    }
}
