/// <summary>
/// Reply telling whether SMS login is offered.
/// </summary>
public class ResponseSmsSupport
{
    /// <summary>
    /// 相应码
    /// </summary>
    public int? status { get; set; }

    /// <summary>
    ///  是否支持短信登录
    /// </summary>

    public bool support { get; set; }


}
