/// <summary>
/// Build switches and the store's product names.
/// </summary>
public class ControllerTool
{
    public static ControllerTool Instance = new ControllerTool();

    // A debug build reports no goods or clicks to SwiftSDK; this is a release build.
    public bool isAndroidDebug = false;

    // Real-money products; 10 is the removal of ads (StoreCoinManager.BuyAdsFree).
    public ProductNameInfo[] productName = {
        new ProductNameInfo("product_0"),
        new ProductNameInfo("product_1"),
        new ProductNameInfo("product_2"),
        new ProductNameInfo("product_3"),
        new ProductNameInfo("product_4"),
        new ProductNameInfo("product_5"),
        new ProductNameInfo("product_6"),
        new ProductNameInfo("product_7"),
        new ProductNameInfo("product_8"),
        new ProductNameInfo("product_9"),
        new ProductNameInfo("no_ads"),
    };
}
