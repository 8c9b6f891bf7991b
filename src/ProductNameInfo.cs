/// <summary>
/// A product name of the store (ControllerTool.productName).
/// </summary>
public class ProductNameInfo
{
    public string productName;

    public ProductNameInfo(string productName)
    {
        this.productName = productName;
    }
}
