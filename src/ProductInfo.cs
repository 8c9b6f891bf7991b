/// <summary>
/// A product as the pay plugin sells it, with its price as the plugin words it.
/// </summary>
public class ProductInfo
{
    private string priceWord;

    public ProductInfo(string priceWord)
    {
        this.priceWord = priceWord;
    }

    public string PriceWord
    {
        get { return priceWord; }
    }
}
