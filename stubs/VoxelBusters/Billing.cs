// Stand-in for the Native Plugins billing store (not the store itself). It takes no money, so every
// purchase fails unless a test's own call to AnswerForTests says otherwise.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace VoxelBusters.NativePlugins
{
    public enum eBillingTransactionState
    {
        PURCHASED,
        FAILED,
        RESTORED,
        REFUNDED
    }

    public enum eBillingTransactionVerificationState
    {
        NOT_CHECKED,
        SUCCESS,
        FAILED
    }

    public class BillingProduct
    {
        public string Name;
        public string ProductIdentifier;
        public float Price;
        public string LocalizedPrice;
    }

    public class BillingTransaction
    {
        public string ProductIdentifier;
        public eBillingTransactionState TransactionState;
        public eBillingTransactionVerificationState VerificationState;
        public DateTime TransactionDateUTC;
        public DateTime TransactionDateLocal;
        public string TransactionIdentifier;
        public string TransactionReceipt;
        public string Error;
    }

    public class Billing
    {
        public static event Action<BillingProduct[], string> DidFinishProductsRequestEvent;
        public static event Action<BillingTransaction[], string> DidReceiveTransactionInfoEvent;

        eBillingTransactionState answer = eBillingTransactionState.FAILED;
        eBillingTransactionVerificationState verification = eBillingTransactionVerificationState.NOT_CHECKED;

        /// <summary>For tests only: how the store answers the next purchases of a known product.</summary>
        public void AnswerForTests(eBillingTransactionState state, eBillingTransactionVerificationState verificationState)
        {
            answer = state;
            verification = verificationState;
        }

        public void RequestForBillingProducts(BillingProduct[] products)
        {
            // Here the products come back as the caller passed them rather than from a store
            // lookup, LocalizedPrice is always Price formatted as US dollars (0.99 gives "$0.99")
            // whatever the device locale, and the event is raised before this call returns; the
            // plug-in's store supplies its own localized prices and answers later.
            BillingProduct[] found = products.Select(p => new BillingProduct
            {
                Name = p.Name,
                ProductIdentifier = p.ProductIdentifier,
                Price = p.Price,
                LocalizedPrice = p.Price.ToString("C", CultureInfo.GetCultureInfo("en-US"))
            }).ToArray();
            DidFinishProductsRequestEvent?.Invoke(found, null);
        }

        public void BuyProduct(string productIdentifier)
        {
            bool known = NPSettings.Billing.Products.Any(p => p.ProductIdentifier == productIdentifier);
            eBillingTransactionState state = known ? answer : eBillingTransactionState.FAILED;
            var transaction = new BillingTransaction
            {
                ProductIdentifier = productIdentifier,
                TransactionState = state,
                VerificationState = known ? verification : eBillingTransactionVerificationState.NOT_CHECKED,
                TransactionDateUTC = DateTime.UtcNow,
                TransactionDateLocal = DateTime.Now,
                TransactionIdentifier = Guid.NewGuid().ToString("N"),
                Error = state == eBillingTransactionState.FAILED ? (known ? "Payment declined: this store takes no money" : "Unknown product " + productIdentifier) : null
            };
            DidReceiveTransactionInfoEvent?.Invoke(new[] { transaction }, transaction.Error);
        }
    }

    /// <summary>The plug-in's settings, read from NPSettings.json beside the game.</summary>
    public static class NPSettings
    {
        class Root
        {
            public BillingSettings Billing { get; set; }
            public GameServicesSettings GameServicesSettings { get; set; }
        }

        static readonly Root settings = JsonSerializer.Deserialize<Root>(
            File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "NPSettings.json")), new JsonSerializerOptions { IncludeFields = true });

        public static BillingSettings Billing
        {
            get { return settings.Billing; }
        }

        public static GameServicesSettings GameServicesSettings
        {
            get { return settings.GameServicesSettings; }
        }
    }

    public class BillingSettings
    {
        public BillingProduct[] Products;
    }

    public class GameServicesSettings
    {
        public IDContainer[] LeaderboardIDCollection;
    }

    public class IDContainer
    {
        public string GlobalID;

        public string GetGlobalID()
        {
            return GlobalID;
        }
    }
}
