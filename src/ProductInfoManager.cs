/// <summary>
/// The products the pay plugin sells, by pay code.
/// </summary>
public class ProductInfoManager
{
    private static ProductInfoManager instance;

    public static ProductInfoManager GetInstance()
    {
        if (instance == null)
        {
            instance = new ProductInfoManager();
        }
        return instance;
    }

    /// <summary>
    /// The product of a pay code, or null when the plugin does not sell it (no plugin of this build
    /// lists products).
    /// </summary>
    public ProductInfo GetProduct(string payCode)
    {
        return null;
    }
}
