/// <summary>
/// Response of UserUpdate
/// </summary>
public class ResponseUpdate
{
    /// <summary>
    ///  相应码
    /// </summary>
    public int? status { get; set; }

    /// <summary>
    ///  返回的角色唯一ID
    /// </summary>
    public ResponseUserUpdate user { get; set; }

    /// <summary>
    /// One result per uploaded race record.
    /// </summary>
    public ResponseRecordUpdate[] records { get; set; }
}
