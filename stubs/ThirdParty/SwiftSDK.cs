// Stands in for SwiftSDK, the analytics SDK, on this machine: each call is only logged.
using UnityEngine;

namespace SwiftSDK
{
	public class SwiftSDK
	{
		static void Record(string call)
		{
			Debug.Log("SwiftSDK." + call);
		}

		public static void doRestore()
		{
			Record("doRestore()");
		}

		public static void getGoods(string goodsType, int amount, int interfaceId, int levelId = 9999)
		{
			Record("getGoods(" + goodsType + ", " + amount + ", " + interfaceId + ", " + levelId + ")");
		}

		public static void buttonClick(string buttonName, int interfaceId)
		{
			Record("buttonClick(" + buttonName + ", " + interfaceId + ")");
		}
	}
}
