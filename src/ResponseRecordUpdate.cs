using UnityEngine;

/// <summary>
/// Reply to one race-record upload; raceId is assigned by the server.
/// </summary>
public class ResponseRecordUpdate
{
    /// <summary>
    ///  相应码
    /// </summary>
    public int? status { get; set; }

    /// <summary>
    /// 服务器生成的  比赛记录 ID
    /// </summary>
    public int? raceId { get; set; }
}
