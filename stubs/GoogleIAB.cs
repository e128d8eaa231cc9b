// Stand-in for the Google billing plugin (Prime31) and the store's product list that went with it.
// Billing is not rebuilt: it answers unpaid, so every purchase fails, unless a test's own call has
// put the product in GoogleIAB.paid; then the purchase succeeds and the inventory lists it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31 {

	public class Utils {
		public static void logObject (object obj) { Debug.Log(obj); }
	}
}

public class GooglePurchase {
	public string productId;
}

public class GoogleSkuInfo {
	public string productId;
}

public class GoogleIABManager {
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
#pragma warning disable CS0067 // the stand-in's inventory never fails
	public static event Action<string> queryInventoryFailedEvent;
#pragma warning restore CS0067

	internal static void purchase (string sku) {
		if (GoogleIAB.paid.Contains(sku)) {
			Console.WriteLine("billing: " + sku + " purchased");
			purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		} else {
			Console.WriteLine("billing: " + sku + " purchase failed, not paid");
			purchaseFailedEvent?.Invoke("not paid", 1);
		}
	}

	internal static void inventory (string[] skus) {
		List<GooglePurchase> purchases = skus.Where(GoogleIAB.paid.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList();
		queryInventorySucceededEvent?.Invoke(purchases, skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList());
	}
}

public class GoogleIAB {
	/// <summary>Empty: only a test's own call marks a product paid.</summary>
	public static List<string> paid = new List<string>();
	public static void purchaseProduct (string sku) { GoogleIABManager.purchase(sku); }
	public static void queryInventory (string[] skus) { GoogleIABManager.inventory(skus); }
}

/// <summary>The product ids that StorePage's handlers test, in its buttons' order.</summary>
public class IntegerInApps {
	public static IntegerInApps Instance = new IntegerInApps();
	public string[] allSkus = {
		"com.norvatec.trafficsnipershooting.noads",
		"com.norvatec.trafficsnipershooting.unlockallbows",
		"com.norvatec.trafficsnipershooting.unlockalllevelsandguns"
	};
}
