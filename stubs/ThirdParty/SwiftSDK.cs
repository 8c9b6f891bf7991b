// Stands in for SwiftSDK, the analytics SDK, on this machine: each call is only logged and kept in Calls.
using System.Collections.Generic;
using UnityEngine;

namespace SwiftSDK
{
	public class SwiftSDK
	{
		/// <summary>Every call made, in order, e.g. "getGoods(coin, 100, 3, 9999)".</summary>
		public static List<string> Calls = new List<string>();

		static void Record(string call)
		{
			Calls.Add(call);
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
