/// <summary>
/// The store's coin and diamond packs, and their purchase through the billing service.
/// </summary>
public class DHIAB {

	private static DHIAB instance;
	public static DHIAB Instance {
		get {
			if (instance == null) {
				instance = new DHIAB();
			}
			return instance;
		}
	}

	public DHSKU[] googlecoinskus = {
		new DHSKU("Coin Pack 1", "coin_pack_1", "$0.99", 1000),
		new DHSKU("Coin Pack 2", "coin_pack_2", "$2.99", 3500),
		new DHSKU("Coin Pack 3", "coin_pack_3", "$4.99", 7000)
	};

	public DHSKU[] googlediamondskus = {
		new DHSKU("Diamond Pack 1", "diamond_pack_1", "$0.99", 50),
		new DHSKU("Diamond Pack 2", "diamond_pack_2", "$2.99", 175),
		new DHSKU("Diamond Pack 3", "diamond_pack_3", "$4.99", 350)
	};

	/// <summary>
	/// Asks billing for the pack; onPaid runs only when the purchase is paid.
	/// </summary>
	public void Purchase(DHSKU sku, System.Action<DHSKU> onPaid) {
		BillingService.Purchase(sku.StoreID, delegate (string productId, bool paid) {
			if (paid) {
				onPaid(sku);
			}
		});
	}
}
