/// <summary>
/// The Intouch pay plugin (Payment.CurrentPayWay 524288).
/// </summary>
public class PayAnd_Intouch
{
    /// <summary>
    /// The plugin's pay code of a pay point; "0000" when it has none.
    /// </summary>
    public string GetPayCode(int payPointId)
    {
        return "0000";
    }
}
