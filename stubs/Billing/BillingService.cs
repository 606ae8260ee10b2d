// Plain stand-in of the app store's billing service for this project: no store is reached and
// every purchase answers unpaid. Only a test's own call to PayNextPurchase makes the next one paid.
using System;

public static class BillingService {

	private static bool payNext;

	public static void PayNextPurchase() {
		payNext = true;
	}

	public static void Purchase(string productId, Action<string, bool> resultCallback) {
		bool paid = payNext;
		payNext = false;
		resultCallback(productId, paid);
	}
}
