// Stand-in for the OpenIAB billing plug-in (not rebuilt): no store is reached and every purchase
// answers unpaid.
using UnityEngine;

namespace OnePF
{
	public static class OpenIAB
	{
		public static void purchaseProduct(string sku, string developerPayload = "")
		{
			Debug.Log("OpenIAB: purchase of " + sku + " failed: unpaid");
		}
	}
}
