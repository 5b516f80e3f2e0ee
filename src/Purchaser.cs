using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the complete game, a non-consumable, through the store. Only the store's paid answer
/// unlocks it; a failed or cancelled purchase changes nothing.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener {

	public static string kProductIDCompleteGame = "complete_game";

	IStoreController _storeController;

	void Start()
	{
		if (_storeController == null)
		{
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			builder.AddProduct(kProductIDCompleteGame, ProductType.NonConsumable);
			UnityPurchasing.Initialize(this, builder);
		}
	}

	public void BuyTheCompleteGame()
	{
		// The store answers later, in ProcessPurchase or OnPurchaseFailed.
		if (_storeController == null)
		{
			Debug.Log("BuyTheCompleteGame: the store is not ready");
			return;
		}
		Debug.Log("Purchasing " + kProductIDCompleteGame);
		_storeController.InitiatePurchase(kProductIDCompleteGame);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		_storeController = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("Store not initialized: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		if (e.purchasedProduct.definition.id == kProductIDCompleteGame)
		{
			Debug.Log("Complete game bought");
			// On the map, its UnlockAllLevels also reloads it, which opens the levels and hides the
			// lottery and buy entries.
			MenuPrincipalManager map = FindObjectOfType<MenuPrincipalManager>();
			if (map != null)
			{
				map.UnlockAllLevels();
			}
			else
			{
				SaveManager.singleton.UnlockAllGameContent();
			}
		}
		else
		{
			Debug.Log("Unknown product: " + e.purchasedProduct.definition.id);
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
	}
}
