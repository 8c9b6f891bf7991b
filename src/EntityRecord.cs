/// <summary>
/// A player's best race time on one level: sent by OnlineController.UpdateAll and answered,
/// fastest first, in ResponseRecordQuery.recordList.
/// </summary>
public class EntityRecord
{
    public int? userId { get; set; }

    public string userName { get; set; }

    public int? userIcon { get; set; }

    /// <summary>
    /// LevelInfo.Id; exam levels start at 54.
    /// </summary>
    public int? levelId { get; set; }

    /// <summary>
    /// Seconds.
    /// </summary>
    public float? raceTime { get; set; }
}
