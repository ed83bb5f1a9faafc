/*
 * Handles in-app credit purchases through the VoxelBusters NativePlugins Billing API. Start loads
 * the product list from the plugin settings and asks the store for product details; when they
 * arrive, localized prices fill the price labels in list order. BuyProduct starts a purchase by
 * list index. Each finished transaction that is purchased and has not failed verification turns
 * off ads and adds credits according to its product identifier. Handlers are attached in OnEnable
 * and detached in OnDisable, so the object must be enabled when store events arrive.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using UnityEngine.UI;
using System.Collections.Generic;

public class brasania_NP_Billing : MonoBehaviour
{
    /// <summary>
    /// Filled in Start from the plugin settings. BuyProduct indexes into it, so buttons must pass
    /// indexes in this order.
    /// </summary>
    public BillingProduct[] m_products;
    /// <summary>
    /// Paired with received products by position: label i shows the price of product i.
    /// </summary>
    public Text[] m_txtPrices;
    static Dictionary<string, int> fx = null;

    void OnEnable()
    {
        Billing.DidFinishProductsRequestEvent += HandleDidFinishProductsRequestEvent;
        Billing.DidReceiveTransactionInfoEvent += HandleDidReceiveTransactionInfoEvent;
    }

    void OnDisable()
    {
        Billing.DidFinishProductsRequestEvent -= HandleDidFinishProductsRequestEvent;
        Billing.DidReceiveTransactionInfoEvent -= HandleDidReceiveTransactionInfoEvent;
    }

    void HandleDidReceiveTransactionInfoEvent(BillingTransaction[] _finishedTransactions, string _error)
    {
        Debug.Log(string.Format("Billing transaction finished. Error = {0}.", _error));
        foreach (var _currTransaction in _finishedTransactions)
        {
            Debug.Log("Product Identifier = " + _currTransaction.ProductIdentifier);
            Debug.Log("Transaction State = " + _currTransaction.TransactionState);
            Debug.Log("Verification State = " + _currTransaction.VerificationState);
            Debug.Log("Transaction Date[UTC] = " + _currTransaction.TransactionDateUTC);
            Debug.Log("Transaction Date[Local] = " + _currTransaction.TransactionDateLocal);
            Debug.Log("Transaction Identifier = " + _currTransaction.TransactionIdentifier);
            Debug.Log("Transaction Receipt = " + _currTransaction.TransactionReceipt);
            Debug.Log("Error = " + _currTransaction.Error);

            // Every verification state except FAILED is accepted, so a purchase whose verification
            // is still pending also grants credits.
            if (_currTransaction.TransactionState == eBillingTransactionState.PURCHASED
                && _currTransaction.VerificationState != eBillingTransactionVerificationState.FAILED)
            {
                // Any successful purchase turns off interstitial ads; the game logic checks
                // ShowAds before showing one.
                GameData.Shop.ShowAds = 0;
                // Identifiers not listed in the switch fall back to 1000 credits.
                int add = 1000;
                switch (_currTransaction.ProductIdentifier)
                {
                    case "buy1000":
                        add = 1000;
                        break;
                    case "buy4000":
                        add = 4000;
                        break;
                    case "buy10000":
                        add = 10000;
                        break;
                    case "buy30000":
                        add = 30000;
                        break;
                }

                GameData.Currencies.Credits = GameData.Currencies.Credits + add;

            }
        }
    }

    void HandleDidFinishProductsRequestEvent(BillingProduct[] _regProductsList, string _error)
    {
        Debug.Log(string.Format("Billing products request finished. Error = {0}.", _error));
        if (_regProductsList != null)
        {
            Debug.Log(string.Format("Totally {0} billing products information were received.", _regProductsList.Length));

            for (int i = 0; i < _regProductsList.Length; i++)
            {
                m_txtPrices[i].text = _regProductsList[i].LocalizedPrice;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        m_products = NPSettings.Billing.Products;
        NPBinding.Billing.RequestForBillingProducts(NPSettings.Billing.Products);
        RequestBillingProducts(m_products);
    }

    void RequestBillingProducts(BillingProduct[] _products)
    {
        NPBinding.Billing.RequestForBillingProducts(_products);
    }

    /// <summary>
    /// _idx indexes m_products and must lie between 0 and its length minus one.
    /// </summary>
    public void BuyProduct(int _idx)
    {
        NPBinding.Billing.BuyProduct(m_products[_idx].ProductIdentifier);
    }
}
