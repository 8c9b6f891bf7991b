/// <summary>
/// The price of a shop entry: real money (in cents, paid through the platform's billing under
/// productName), coins, EXP coins or N2O.
/// </summary>
public class BuyInfo {
	public const int RMB = 0;
	public const int COIN = 1;
	public const int EXP = 2;
	public const int N2O = 3;

	public int priceType;
	public int price;
	public string productName;
	/// <summary>
	/// The entry this price belongs to; set by the ShopInfo constructor.
	/// </summary>
	public ShopInfo shopInfo;

	public BuyInfo(int priceType, int price, string productName = null){
		this.priceType = priceType;
		this.price = price;
		this.productName = productName;
	}
}
