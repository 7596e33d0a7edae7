/*
 * Sells four consumable gold packs and one non-consumable no-ads product through Unity IAP, shows
 * their localized prices in UI Text fields, and plays a popup when a purchase completes. Start
 * either begins initialization or, when the static controller is already set from an earlier
 * instance, fills the prices at once. OnInitialized fills them once the asynchronous setup reports
 * back. Each Buy method logs an analytics event and goes through BuyProductID, whose outcome
 * arrives later in ProcessPurchase or OnPurchaseFailed. ProcessPurchase sets up the popup's
 * children, opens it and credits UGC2.Instance, and Update closes the popup when its first child
 * is tapped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using DG.Tweening;

public class Purchaser : MonoBehaviour, IStoreListener
{
      /// <summary>
      /// Both references are static, so they outlive this component; a later Purchaser sees them
      /// set and skips initialization. IsInitialized needs both to be non-null.
      /// </summary>
      private static IStoreController m_StoreController;          // The Unity Purchasing system.
      private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

      /// <summary>
      /// The same ID string registers the product with the builder and is matched ordinally in
      /// ProcessPurchase. Because these fields are not readonly, a change at runtime would affect
      /// both.
      /// </summary>
      public static string Product_1000_Gold = "gold1000";
      public static string Product_5000_Gold = "gold5000";
      public static string Product_15000_Gold = "gold15000";
      public static string Product_50000_Gold = "gold50000";
      public static string Product_No_Ads = "noads";

      /// <summary>
      /// These receive each product's localizedPriceString from store metadata, in Start or in
      /// OnInitialized.
      /// </summary>
      public Text g1000;
      public Text g5000;
      public Text g15000;
      public Text g50000;
      public Text no_ads;

      /// <summary>
      /// Popup root, which needs an Animator with the states "purchasedopen" and "purchasedclose".
      /// Its child 0 carries a BoxCollider2D and is active only while the popup is open. Its child
      /// 1 holds content whose children 1 to 5 are toggled per purchase.
      /// </summary>
      public GameObject purchased;

       void Start() {
            // If we haven't set up the Unity Purchasing reference
            if (m_StoreController == null)
            {
                // Begin to configure our connection to Purchasing
                InitializePurchasing();
            }
            else
            {
            // This branch runs when the static controller already exists, so OnInitialized will
            // not be called for this instance and the prices must be filled here.
            g1000.text = m_StoreController.products.WithID(Product_1000_Gold).metadata.localizedPriceString;
            g5000.text = m_StoreController.products.WithID(Product_5000_Gold).metadata.localizedPriceString;
            g15000.text = m_StoreController.products.WithID(Product_15000_Gold).metadata.localizedPriceString;
            g50000.text = m_StoreController.products.WithID(Product_50000_Gold).metadata.localizedPriceString;
            no_ads.text = m_StoreController.products.WithID(Product_No_Ads).metadata.localizedPriceString;
            // A receipt on the non-consumable no-ads product sets the flag again whenever the
            // store reports it, independent of ProcessPurchase.
            Product product = m_StoreController.products.WithID(Product_No_Ads);
                // If the product ID is valid and has a receipt
                if (product != null && product.hasReceipt)
                {
                    UGC2.Instance.noAds = true;
                }
            }
            
      }

      void Update(){
            // Only single-finger touches are checked, and only while child 0 is active, which
            // marks the popup as open.
            if (Input.touchCount  == 1){
        if (purchased.transform.GetChild(0).gameObject.activeSelf) {
            Touch touch = Input.touches[0];
            Vector3 touchPos = touch.position;
            // The touch is converted to world space so that Physics2D can find the collider under
            // it; closing happens only when that collider is child 0's.
            Vector3 touchedPoint = Camera.main.ScreenToWorldPoint(touchPos);
            if(purchased.transform.GetChild(0).GetComponent<BoxCollider2D>() == Physics2D.OverlapPoint(touchedPoint)){
                StartCoroutine(PurchasedClose());
            }
        }
    }
      }

      /// <summary>
      /// Called after ProcessPurchase has chosen which of children 2 to 5 show. It activates the
      /// tap target, plays the open animation, re-enables child 1 and its child 1, and restores the
      /// full scale that PurchasedClose replaced with a near-zero one.
      /// </summary>
      public void PurchasedOpen(){
            purchased.transform.GetChild(0).gameObject.SetActive(true);
        purchased.GetComponent<Animator>().Play("purchasedopen");
        purchased.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
        purchased.transform.GetChild(1).gameObject.SetActive(true);
        purchased.transform.GetChild(1).localScale = new Vector3(1f,1f,1f);
      }

      /// <summary>
      /// The 0.2 s wait lets the close animation play before child 1 is shrunk to 0.0001 instead of
      /// being deactivated. Deactivating child 0 stops Update from testing touches.
      /// </summary>
      private IEnumerator PurchasedClose(){
          purchased.GetComponent<Animator>().Play("purchasedclose");
        yield return new WaitForSeconds(0.2f);
        purchased.transform.GetChild(1).localScale = new Vector3(0.0001f,0.0001f,1f);
        purchased.transform.GetChild(0).gameObject.SetActive(false);
        purchased.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
          yield return 0;
      }

      /// <summary>
      /// Returns at once when already initialized, so a repeat call does nothing. It registers five
      /// products, with only no-ads as non-consumable, and passes this component as the listener.
      /// </summary>
      public void InitializePurchasing()
      {
            // If we have already connected to Purchasing ...
            if (IsInitialized())
            {
                // ... we are done here.
                return;
            }

            // Create a builder, first passing in a suite of Unity provided stores.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // Add a product to sell / restore by way of its identifier, associating the general identifier
            // with its store-specific identifiers.
            builder.AddProduct(Product_1000_Gold, ProductType.Consumable);
            builder.AddProduct(Product_5000_Gold, ProductType.Consumable);
            builder.AddProduct(Product_15000_Gold, ProductType.Consumable);
            builder.AddProduct(Product_50000_Gold, ProductType.Consumable);
            builder.AddProduct(Product_No_Ads, ProductType.NonConsumable);

            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
            // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
      }


      private bool IsInitialized()
      {
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
      }


      /// <summary>
      /// Each Buy method logs a "Currency" event before starting the purchase, so the event records
      /// an attempt and not a completed sale.
      /// </summary>
      public void Buy1000Gold()
      {
            GoogleAnalyticsV3.instance.LogEvent(
            new EventHitBuilder()
            .SetEventCategory("Currency")
            .SetEventAction("1000 Gold")
            );
            BuyProductID(Product_1000_Gold);
      }

      /// <summary>
      /// Same pattern as Buy1000Gold, for the 5000 pack.
      /// </summary>
      public void Bu5000Gold()
      {
            GoogleAnalyticsV3.instance.LogEvent(
            new EventHitBuilder()
            .SetEventCategory("Currency")
            .SetEventAction("5000 Gold")
            );
            BuyProductID(Product_5000_Gold);
      }

      public void Buy15000Gold()
      {
            GoogleAnalyticsV3.instance.LogEvent(
            new EventHitBuilder()
            .SetEventCategory("Currency")
            .SetEventAction("15000 Gold")
            );
            BuyProductID(Product_15000_Gold);
      }

      public void Buy50000Gold()
      {
            GoogleAnalyticsV3.instance.LogEvent(
            new EventHitBuilder()
            .SetEventCategory("Currency")
            .SetEventAction("50000 Gold")
            );
            BuyProductID(Product_50000_Gold);
      }

      public void BuyNoAds()
      {
            GoogleAnalyticsV3.instance.LogEvent(
            new EventHitBuilder()
            .SetEventCategory("Currency")
            .SetEventAction("No Ads")
            );
            BuyProductID(Product_No_Ads);
      }



      /// <summary>
      /// Nothing is returned. Success or failure reaches the code only through the listener
      /// callbacks, and the failure paths here only write to the log.
      /// </summary>
      void BuyProductID(string productId)
      {
            // If Purchasing has been initialized ...
            if (IsInitialized())
            {

                  // ... look up the Product reference with the general product identifier and the Purchasing 
                  // system's products collection.
                  Product product = m_StoreController.products.WithID(productId);

                  // If the look up found a product for this device's store and that product is ready to be sold ... 
                  if (product != null && product.availableToPurchase)
                  {
                        Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                        // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                        // asynchronously.
                        m_StoreController.InitiatePurchase(product);
                  }
                  // Otherwise ...
                  else
                  {
                        // ... report the product look-up failure situation  .1
                        Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                  }
            }
            // Otherwise ...
            else
            {
                  // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
                  // retrying initiailization.
                  Debug.Log("BuyProductID FAIL. Not initialized.");
            }
      }


      //  
      // --- IStoreListener
      //

      public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
      {
            // Purchasing has succeeded initializing. Collect our Purchasing references.
            Debug.Log("OnInitialized: PASS");

            // Overall Purchasing system, configured with products for this application.
            m_StoreController = controller;
            // Store specific subsystem, for accessing device-specific store features.
            m_StoreExtensionProvider = extensions;
            // First-initialization path for the price labels; it mirrors the else branch in Start.
            g1000.text = m_StoreController.products.WithID(Product_1000_Gold).metadata.localizedPriceString;
            g5000.text = m_StoreController.products.WithID(Product_5000_Gold).metadata.localizedPriceString;
            g15000.text = m_StoreController.products.WithID(Product_15000_Gold).metadata.localizedPriceString;
            g50000.text = m_StoreController.products.WithID(Product_50000_Gold).metadata.localizedPriceString;
            no_ads.text = m_StoreController.products.WithID(Product_No_Ads).metadata.localizedPriceString;
            // Restores the no-ads flag from an existing receipt, as Start does.
            Product product = m_StoreController.products.WithID(Product_No_Ads);
                // If the product ID is valid and has a receipt
                if (product != null && product.hasReceipt)
                {
                    UGC2.Instance.noAds = true;
                }
      }


      public void OnInitializeFailed(InitializationFailureReason error)
      {
            // Purchasing set-up has not succeeded. Check InitializationFailureReason for more information.
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
      }


      /// <summary>
      /// Matches the purchased ID ordinally against the five known IDs. Example: buying the 5000
      /// pack shows children 2 to 4, hides child 5, writes "+5000" into child 3, opens the popup
      /// and raises coin from 1200 to 6200.
      /// </summary>
      public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
      {
        if (String.Equals(args.purchasedProduct.definition.id, Product_1000_Gold, StringComparison.Ordinal))
        {
            // Bu durumda oyuncuya 1000 Gold kadar Currency verin.
          GoogleAnalyticsV3.instance.LogEvent(
            new EventHitBuilder()
            .SetEventCategory("Currency")
            .SetEventAction("Purchased 1000 Gold")
            );
            purchased.transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
            purchased.transform.GetChild(1).GetChild(3).gameObject.SetActive(true);
            purchased.transform.GetChild(1).GetChild(4).gameObject.SetActive(true);
            // Child 5 belongs to the no-ads result, so it is hidden for every gold pack.
            purchased.transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
            purchased.transform.GetChild(1).GetChild(3).gameObject.GetComponent<Text>().text = "+1000";
            PurchasedOpen();
            UGC2.Instance.coin += 1000;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Product_5000_Gold, StringComparison.Ordinal))
        {
            // Bu durumda oyuncuya 5000 Gold kadar Currency verin.
          GoogleAnalyticsV3.instance.LogEvent(
            new EventHitBuilder()
            .SetEventCategory("Currency")
            .SetEventAction("Purchased 5000 Gold")
            );
            purchased.transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
            purchased.transform.GetChild(1).GetChild(3).gameObject.SetActive(true);
            purchased.transform.GetChild(1).GetChild(4).gameObject.SetActive(true);
            purchased.transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
            purchased.transform.GetChild(1).GetChild(3).gameObject.GetComponent<Text>().text = "+5000";
            PurchasedOpen();
            UGC2.Instance.coin += 5000;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Product_15000_Gold, StringComparison.Ordinal))
        {
            // Bu durumda oyuncuya 15000 Gold kadar Currency verin.
          GoogleAnalyticsV3.instance.LogEvent(
            new EventHitBuilder()
            .SetEventCategory("Currency")
            .SetEventAction("Purchased 15000 Gold")
            );
            purchased.transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
            purchased.transform.GetChild(1).GetChild(3).gameObject.SetActive(true);
            purchased.transform.GetChild(1).GetChild(4).gameObject.SetActive(true);
            purchased.transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
            purchased.transform.GetChild(1).GetChild(3).gameObject.GetComponent<Text>().text = "+15000";
            PurchasedOpen();
            UGC2.Instance.coin += 15000;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Product_50000_Gold, StringComparison.Ordinal))
        {
            // Bu durumda oyuncuya 50000 Gold kadar Currency verin.
          GoogleAnalyticsV3.instance.LogEvent(
            new EventHitBuilder()
            .SetEventCategory("Currency")
            .SetEventAction("Purchased 50000 Gold")
            );
            purchased.transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
            purchased.transform.GetChild(1).GetChild(3).gameObject.SetActive(true);
            purchased.transform.GetChild(1).GetChild(4).gameObject.SetActive(true);
            purchased.transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
            purchased.transform.GetChild(1).GetChild(3).gameObject.GetComponent<Text>().text = "+50000";
            PurchasedOpen();
            UGC2.Instance.coin += 50000;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Product_No_Ads, StringComparison.Ordinal))
        {
            // Bu durumda oyuncunun Ads özelliğini kaldırın.
          GoogleAnalyticsV3.instance.LogEvent(
            new EventHitBuilder()
            .SetEventCategory("Currency")
            .SetEventAction("Purchased No Ads")
            );
            // The no-ads result reverses the gold layout: children 2 to 4 are hidden and child 5
            // is shown. No amount text is written.
            purchased.transform.GetChild(1).GetChild(2).gameObject.SetActive(false);
            purchased.transform.GetChild(1).GetChild(3).gameObject.SetActive(false);
            purchased.transform.GetChild(1).GetChild(4).gameObject.SetActive(false);
            purchased.transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
            PurchasedOpen();
            UGC2.Instance.noAds = true;
        }
        

        // Or ... an unknown product has been purchased by this user.
        else
        {
            // An unrecognized ID is only logged, but it still reaches the Complete return, so the
            // store treats it as finished.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
      }


      /// <summary>
      /// The log shows the store-specific ID, not the general ID used in ProcessPurchase.
      /// </summary>
      public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
      {
            // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
            // this reason with the user to guide their troubleshooting actions.
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
      }
}
