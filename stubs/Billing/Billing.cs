// Stand-in for the app store's billing service: no store behind it; every purchase request is recorded and answers unpaid.
using System.Collections.Generic;

namespace Billing
{
    public static class Store
    {
        // Every product id asked for, in order.
        public static readonly List<string> requests = new List<string>();

        // True when the purchase went through and the product is owned; this stand-in never takes payment.
        public static bool Purchase(string productId)
        {
            lock (requests) requests.Add(productId);
            UnityEngine.Debug.Log("Billing purchase " + productId + ": unpaid");
            return false;
        }
    }
}
