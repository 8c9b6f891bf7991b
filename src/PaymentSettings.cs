/// <summary>
/// Maps shop entries to the pay points of the pay plugin.
/// </summary>
public static class PaymentSettings
{
    /// <summary>
    /// The pay point of a shop entry, or -1 when it has none (no entry has one in this build).
    /// </summary>
    public static int GetPayPointFromBuyID(int shopInfoId)
    {
        return -1;
    }
}
