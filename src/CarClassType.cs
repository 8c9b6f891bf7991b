/// <summary>
/// A car's class; the name is shown and also ends the class icon's sprite name.
/// </summary>
public class CarClassType {
	public static readonly CarClassType D = new CarClassType("D");
	public static readonly CarClassType C = new CarClassType("C");
	public static readonly CarClassType B = new CarClassType("B");
	public static readonly CarClassType A = new CarClassType("A");
	public static readonly CarClassType S = new CarClassType("S");

	private string mName;

	public CarClassType(string name){
		mName = name;
	}

	public string ClassTypeName{
		get{ return mName; }
	}
}
