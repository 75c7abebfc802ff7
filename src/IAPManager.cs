/*
 * Sets up Unity IAP with one consumable product at Start. Once the store reports itself
 * initialized, BuyConsumable can start a purchase. When the store confirms it, ProcessPurchase
 * credits 1000 bolz through the StoreButtonController on the same object.
 */
using UnityEngine;
using UnityEngine.Purchasing;

//In-app purchase of bolz : StoreButtonController.BuyBolz1000 calls BuyConsumable
public class IAPManager : MonoBehaviour, IStoreListener
{
	public string productIdBolz1000 = "bolz1000";

	private IStoreController storeController;

	void Start ()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(productIdBolz1000, ProductType.Consumable);
		UnityPurchasing.Initialize(this, builder);
	}

	public void BuyConsumable()
	{
		// Until OnInitialized has stored the controller, which never happens if initialization
		// failed, a buy only logs and does nothing.
		if (storeController == null)
		{
			Debug.Log("BuyConsumable FAIL. Store not initialized.");
			return;
		}
		storeController.InitiatePurchase(productIdBolz1000);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed : " + error);
	}

	//Only a purchase that the store confirms credits the bolz
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		if (args.purchasedProduct.definition.id == productIdBolz1000)
		{
			GetComponent<StoreButtonController>().buyBolzCmd(1000);
		}
		// Complete tells the store the purchase is finished; another product id is completed too,
		// with nothing credited.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log("OnPurchaseFailed : " + product.definition.id + ", " + failureReason);
	}
}
