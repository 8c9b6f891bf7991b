/// <summary>
/// One player as the server keeps them: sent by OnlineController.UpdateAll and answered in
/// ResponseUserQuery.userList (skill and wealth rankings). The car fields are GIDs; the server
/// turns ranked players into award-race rivals from them.
/// </summary>
public class EntityUserInfo
{
    /// <summary>
    /// Given by the server on the first update; null until then.
    /// </summary>
    public int? userId { get; set; }

    public string userName { get; set; }

    /// <summary>
    /// Avatar index, shown as sprite "Avatar_" + userIcon.
    /// </summary>
    public int? userIcon { get; set; }

    public int? skillPoint { get; set; }

    public int? wealth { get; set; }

    public int? carId { get; set; }

    public int? carLevel { get; set; }

    public int? carPaint { get; set; }

    public int? n2oCount { get; set; }
}
