/*
 * Unity IAP store listener that registers thirteen consumable product ids, offers one buy method
 * per product and grants the in-game reward for each. Start initializes purchasing only while the
 * shared static controller is null. OnInitialized then fills the static controller and extension
 * fields that IsInitialized checks. ProcessPurchase, called by Unity Purchasing, and BuyProductID
 * share one mapping from id to gold or bean amounts, updating GameSave, the gold display and a
 * dialog. The reward for the first gold id depends on a player-prefs key written by register.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

    // Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
    public class Purchaser : MonoBehaviour, IStoreListener
    {
        private static IStoreController m_StoreController;          // The Unity Purchasing system.
        private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.



        // Product identifiers for all products capable of being purchased.
        // Use these handles in the code to reference which product to purchase. Also use these values 
        // when defining the Product Identifiers on the store.
  
            public static string kProductIDConsumable1 = "dragon_gold0.99";
			public static string kProductIDConsumable2 = "dragon_gold2.99";
			public static string kProductIDConsumable3 = "dragon_gold4.99";
			public static string kProductIDConsumable4 = "dragon_gold9.99";
			public static string kProductIDConsumable5 = "dragon_gold19.99";
			public static string kProductIDConsumable6 = "dragon_gold39.99";
			public static string kProductIDConsumable7 = "dragon_gold79.99";
			public static string kProductIDConsumable8 = "dragon_gold99.99";
			public static string keyVIP = "vip_4.99";

		/// <summary>
		/// Bean pack ids; both reward methods grant 10, 40, 80 and 200 beans for these ids, in this
		/// order.
		/// </summary>
		public static string beans_green_0_99 = "beans_green0.99";
		public static string beans_green_2_99 = "beans_green2.99";
		public static string beans_green_4_99 = "beans_green4.99";
		public static string beans_green_9_99 = "beans_green9.99";

		/// <summary>
		/// m_StoreController is static, so once any instance has initialized, later Purchaser
		/// instances skip setup; after a failed initialization it stays null, and the next Start
		/// tries again.
		/// </summary>
		void Start()
        {
            // If we haven't set up the Unity Purchasing reference
            if (Purchaser.m_StoreController == null)
            {
                // Begin to configure our connection to Purchasing
                InitializePurchasing();
            }
        }

        /// <summary>
        /// Returns early once both store references exist, so repeated calls after success do
        /// nothing.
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

			// The id fields are public static and not readonly, so assigning one elsewhere changes
			// both what is registered here and what the reward branches match; each string must
			// equal the store's product identifier exactly.
			builder.AddProduct(kProductIDConsumable1, ProductType.Consumable);
			builder.AddProduct(kProductIDConsumable2, ProductType.Consumable);
			builder.AddProduct(kProductIDConsumable3, ProductType.Consumable);
			builder.AddProduct(kProductIDConsumable4, ProductType.Consumable);
			builder.AddProduct(kProductIDConsumable5, ProductType.Consumable);
			builder.AddProduct(kProductIDConsumable6, ProductType.Consumable);
			builder.AddProduct(kProductIDConsumable7, ProductType.Consumable);
			builder.AddProduct(kProductIDConsumable8, ProductType.Consumable);
			// VIP is registered as a consumable, so it can be bought more than once, and every
			// purchase grants gold and calls setUserVIP again.
			builder.AddProduct(keyVIP, ProductType.Consumable);

		builder.AddProduct (beans_green_0_99, ProductType.Consumable);
		builder.AddProduct (beans_green_2_99, ProductType.Consumable);
		builder.AddProduct (beans_green_4_99, ProductType.Consumable);
		builder.AddProduct (beans_green_9_99, ProductType.Consumable);
		    // Initialization finishes asynchronously: Unity Purchasing later calls OnInitialized
		    // or OnInitializeFailed on this instance.
		    UnityPurchasing.Initialize(this, builder);
        }


        private bool IsInitialized()
        {
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        #region buy_function

		/// <summary>
		/// BuyConsumable1 to 8, BuyVipPackage and the BuyBean methods each pass one fixed id to
		/// BuyProductID.
		/// </summary>
		public void BuyConsumable1()
        {
            // Buy the consumable product using its general identifier.
            BuyProductID(kProductIDConsumable1);
        }
        			public void BuyConsumable2()
        			{
			            BuyProductID(kProductIDConsumable2);
		            }
        			public void BuyConsumable3()
        			{
			            BuyProductID(kProductIDConsumable3);
		            }
        			public void BuyConsumable4()
        			{
			            BuyProductID(kProductIDConsumable4);
		            }
        			public void BuyConsumable5()
        			{
			            BuyProductID(kProductIDConsumable5);
		            }
        			public void BuyConsumable6()
        			{
			            BuyProductID(kProductIDConsumable6);
		            }
        			public void BuyConsumable7()
        			{
			            BuyProductID(kProductIDConsumable7);
		            }
        			public void BuyConsumable8()
        			{
			            BuyProductID(kProductIDConsumable8);
		            }

		public void BuyVipPackage()
			{
				BuyProductID(keyVIP);
		}

	public void BuyBean099()
	{
		BuyProductID(beans_green_0_99);
	}

	public void BuyBean299()
	{
		BuyProductID(beans_green_2_99);
	}

	public void BuyBean499()
	{
		BuyProductID(beans_green_4_99);
	}
	public void BuyBean999()
	{
		BuyProductID(beans_green_9_99);
	}
        /// <summary>
        /// Grants the reward for productId straight from local code, using the same branches as
        /// ProcessPurchase. Ids are compared ordinally, so case must match exactly, and an id that
        /// matches no branch does nothing. Each branch uses GameSave together with Top.ins,
        /// DialogController.ins, GeneralPopup.ins or AdsManager.adsManager, which must exist when
        /// that branch runs.
        /// </summary>
        public void BuyProductID(string productId)
        {
			if (String.Equals(productId, kProductIDConsumable1, StringComparison.Ordinal))
			{
				// The first product has two possible rewards. If the DEFINE_099USD pref, set by
				// register, equals IAP, it gives 6000 gold. Otherwise it stores today's date under
				// TIME_BUY_DOWN_LEVEL, sets NOTDOWNLEVEL to 1, and replaces the buy-down-level
				// dialog with its success dialog.
				if (GameSave.ReadPlayerPrefebsString("DEFINE_099USD").Equals ("IAP")) {
					GameSave.addGold(6000);
					Top.ins.getCurrentGold();
					DialogController.ins.showDialogPurchaser("6.000");
				} else {
					// The date is built as day/month/year without zero padding, so day 5 of month
					// 3 becomes 5/3/ followed by the year; any reader of TIME_BUY_DOWN_LEVEL must
					// parse that form.
					string toDateString = System.DateTime.Now.Day+"/"+System.DateTime.Now.Month+"/"+System.DateTime.Now.Year;
					GameSave.WritePlayerPrefebsString("TIME_BUY_DOWN_LEVEL",toDateString);
					GameSave.WritePlayerPrefebsInt ("NOTDOWNLEVEL",1);
					DialogController.ins.dialogBuyDownLevel.SetActive (false);
					DialogController.ins.showDialogBuyDownLevelSuccess ();
				}
			}else if (String.Equals(productId, kProductIDConsumable2, StringComparison.Ordinal)) {
				// Each gold branch adds the amount, refreshes the display through Top.ins after
				// the add so it shows the new total, then shows the amount with dots as thousands
				// separators, for example 30000 as 30.000.
				GameSave.addGold(30000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("30.000");
			}else if (String.Equals(productId, kProductIDConsumable3, StringComparison.Ordinal)) {
				GameSave.addGold(60000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("60.000");
			} else if (String.Equals(productId, kProductIDConsumable4, StringComparison.Ordinal)) {
				GameSave.addGold(150000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("150.000");
			} else if (String.Equals(productId, kProductIDConsumable5, StringComparison.Ordinal)) {
				GameSave.addGold(450000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("450.000");
			} else if (String.Equals(productId, kProductIDConsumable6, StringComparison.Ordinal)) {
				GameSave.addGold(1500000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("1.500.000");
			} else if (String.Equals(productId, kProductIDConsumable7, StringComparison.Ordinal)) {
				GameSave.addGold(3900000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("3.900.000");
			} else if (String.Equals(productId, kProductIDConsumable8, StringComparison.Ordinal)) {
				GameSave.addGold(5400000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("5.400.000");
			} else if (String.Equals(productId, keyVIP, StringComparison.Ordinal)) {
				GameSave.addGold (80000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser ("80.000");
				// The VIP pack gives 80000 gold and also marks the user as VIP through AdsManager.
				AdsManager.adsManager.setUserVIP();
			}
			else if (String.Equals(productId, beans_green_0_99, StringComparison.Ordinal)) {
				GameSave.addPeaceGreen(10);
				// The text reads the bean total after the add, so it shows the new count; for
				// example, 5 beans plus the 10 pack shows 15.
				GeneralPopup.ins.onShow ("Success! \n \n You have " + GameSave.getPeaceGreen () + " beans.");
			}
			else if (String.Equals(productId, beans_green_2_99, StringComparison.Ordinal)) {
				GameSave.addPeaceGreen(40);
				GeneralPopup.ins.onShow ("Success! \n \n You have " + GameSave.getPeaceGreen () + " beans.");
			}
			else if (String.Equals(productId, beans_green_4_99, StringComparison.Ordinal)) {
				GameSave.addPeaceGreen(80);
				GeneralPopup.ins.onShow ("Success! \n \n You have " + GameSave.getPeaceGreen () + " beans.");
			}
			else if (String.Equals(productId, beans_green_9_99, StringComparison.Ordinal)) {
				GameSave.addPeaceGreen(200);
				GeneralPopup.ins.onShow ("Success! \n \n You have " + GameSave.getPeaceGreen () + " beans.");
			}
        }

		
        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
        public void RestorePurchases()
        {
            // If Purchasing has not yet been set up ...
            if (!IsInitialized())
            {
                // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                return;
            }

            // If we are running on an Apple device ... 
            if (Application.platform == RuntimePlatform.IPhonePlayer || 
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                // ... begin restoring purchases
                Debug.Log("RestorePurchases started ...");

                // Fetch the Apple store-specific subsystem.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
                // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
                apple.RestoreTransactions((result) => {
                    // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                    // no purchases are available to be restored.
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                });
            }
            // Otherwise ...
            else
            {
                // We are not running on an Apple device. No work is necessary to restore purchases.
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }
        #endregion
        //  
        // --- IStoreListener
        //

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            // Overall Purchasing system, configured with products for this application.
            m_StoreController = controller;
            // Store specific subsystem, for accessing device-specific store features.
            m_StoreExtensionProvider = extensions;
        }

        /// <summary>
        /// On failure both store references stay null, so IsInitialized remains false and
        /// RestorePurchases logs that it is not initialized.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
        }

        /// <summary>
        /// Unity Purchasing calls this for each completed or restored transaction. Its branches
        /// grant rewards separately from BuyProductID's, so amounts changed in one must be changed
        /// in the other.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // A consumable product has been purchased by this user.
			if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable1, StringComparison.Ordinal))
			{
				// The same DEFINE_099USD switch as in BuyProductID decides between gold and the
				// buy-down-level reward.
				var key = GameSave.ReadPlayerPrefebsString("DEFINE_099USD");
				if (key.Equals ("IAP")) {
					GameSave.addGold(6000);
					Top.ins.getCurrentGold();
					DialogController.ins.showDialogPurchaser("6.000");
				} else {
					string toDateString = System.DateTime.Now.Day+"/"+System.DateTime.Now.Month+"/"+System.DateTime.Now.Year;
					GameSave.WritePlayerPrefebsString("TIME_BUY_DOWN_LEVEL",toDateString);
					GameSave.WritePlayerPrefebsInt ("NOTDOWNLEVEL",1);
					DialogController.ins.dialogBuyDownLevel.SetActive (false);
					DialogController.ins.showDialogBuyDownLevelSuccess ();
				}
			}else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable2, StringComparison.Ordinal)) {
				GameSave.addGold(30000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("30.000");
			}else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable3, StringComparison.Ordinal)) {
				GameSave.addGold(60000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("60.000");
			} else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable4, StringComparison.Ordinal)) {
				GameSave.addGold(150000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("150.000");
			}  else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable5, StringComparison.Ordinal)) {
				GameSave.addGold(450000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("450.000");
			} else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable6, StringComparison.Ordinal)) {
				GameSave.addGold(1500000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("1.500.000");
			} else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable7, StringComparison.Ordinal)) {
				GameSave.addGold(3900000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("3.900.000");
			} else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable8, StringComparison.Ordinal)) {
				GameSave.addGold(5400000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser("5.400.000");
			} else if (String.Equals(args.purchasedProduct.definition.id, keyVIP, StringComparison.Ordinal)) {
				GameSave.addGold (80000);
				Top.ins.getCurrentGold();
				DialogController.ins.showDialogPurchaser ("80.000");
				AdsManager.adsManager.setUserVIP();
			}

			else if (String.Equals(args.purchasedProduct.definition.id, beans_green_0_99, StringComparison.Ordinal)) {
				GameSave.addPeaceGreen(10);
				GeneralPopup.ins.onShow ("Success! \n \n You have " + GameSave.getPeaceGreen () + " beans.");
			}
			else if (String.Equals(args.purchasedProduct.definition.id, beans_green_2_99, StringComparison.Ordinal)) {
				GameSave.addPeaceGreen(40);
				GeneralPopup.ins.onShow ("Success! \n \n You have " + GameSave.getPeaceGreen () + " beans.");
			}
			else if (String.Equals(args.purchasedProduct.definition.id, beans_green_4_99, StringComparison.Ordinal)) {
				GameSave.addPeaceGreen(80);
				GeneralPopup.ins.onShow ("Success! \n \n You have " + GameSave.getPeaceGreen () + " beans.");
			}
			else if (String.Equals(args.purchasedProduct.definition.id, beans_green_9_99, StringComparison.Ordinal)) {
				GameSave.addPeaceGreen(200);
				GeneralPopup.ins.onShow ("Success! \n \n You have " + GameSave.getPeaceGreen () + " beans.");
			}
			// Complete is returned for every id, including ids that match no branch, which tells
			// Unity Purchasing the transaction is finished and need not be delivered again.
			return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
        }
		/// <summary>
		/// Stores _name under DEFINE_099USD; only the exact value IAP makes the first gold product
		/// grant gold, and any other value selects the buy-down-level reward.
		/// </summary>
		public void register(string _name){
			GameSave.WritePlayerPrefebsString ("DEFINE_099USD",_name);
		}

		private static Action<bool> abp;
    }
