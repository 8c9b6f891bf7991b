using UnityEngine;

/// <summary>
/// Response award rank update.
/// </summary>
public class ResponseAwardRankUpdate : ResponseQueryBase
{

    /// <summary>
    ///  服务器返回的玩家最新信息
    /// </summary>
    public ResponseUserUpdate userUpdateRsp { get; set; }

    /// <summary>
    ///  服务器返回的 比赛RP积分排行榜
    /// </summary>
    public ResponseAwardRank matchQueryRsp { get; set; }
    
}
