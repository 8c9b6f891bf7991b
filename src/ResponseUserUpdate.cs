/// <summary>
///  Response of UserUpdate
/// </summary>
public class ResponseUserUpdate
{
    /// <summary>
    ///  相应码
    /// </summary>
    public int? status { get; set; }

    /// <summary>
    ///  返回的角色唯一ID
    /// </summary>
    public int? userId { get; set; }

}
