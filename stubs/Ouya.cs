// Stand-in for the console's store service (Ouya.Console.Api): a billing service that answers
// unpaid. It lists a product for each one asked for, refuses every purchase and holds no
// receipt; only a test's own call to GrantReceipt gives it one. It checks no key.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ouya.Console.Api
{
    public class Purchasable
    {
        public Purchasable(string identifier) { Identifier = identifier; }
        public string Identifier { get; }
    }

    public class Product
    {
        public Product(string identifier) { Identifier = identifier; }
        public string Identifier { get; }
    }

    public class Receipt
    {
    }

    public class OuyaFacade
    {
        public static OuyaFacade Instance { get; } = new OuyaFacade();

        private readonly List<Receipt> receipts = new List<Receipt>();
        private readonly string gamerUuid = Guid.NewGuid().ToString();

        public void Init(object activity, string developerId, byte[] applicationKey) { }

        public Task<string> RequestGamerUuid() => Task.FromResult(gamerUuid);

        public Task<IList<Product>> RequestProductList(List<Purchasable> purchasables)
        {
            IList<Product> products = purchasables.ConvertAll(p => new Product(p.Identifier));
            return Task.FromResult(products);
        }

        public Task<bool> RequestPurchase(Product product, string uniqueId) => Task.FromResult(false);

        public Task<IList<Receipt>> RequestReceipts()
        {
            lock (receipts)
            {
                return Task.FromResult<IList<Receipt>>(receipts.ToArray());
            }
        }

        // For tests only: a receipt as if the game had been bought.
        public void GrantReceipt()
        {
            lock (receipts)
            {
                receipts.Add(new Receipt());
            }
        }
    }
}
