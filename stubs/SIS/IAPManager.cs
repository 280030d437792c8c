// Billing stand-in for SIS (Simple IAP System): no store is reached. Every purchase is answered
// unpaid through purchaseFailedEvent; purchaseSucceededEvent is raised only by a test's own call.
using System;
using UnityEngine;

namespace SIS
{
    public static class IAPManager
    {
        public static event Action<string> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;

        public static void PurchaseProduct(string productId)
        {
            Debug.Log("Purchase of " + productId + " answered unpaid");
            purchaseFailedEvent?.Invoke("unpaid");
        }

        /// <summary>For tests only: what the store would raise after a real payment.</summary>
        public static void RaisePurchaseSucceeded(string productId) => purchaseSucceededEvent?.Invoke(productId);

        internal static void Reset() => purchaseSucceededEvent = purchaseFailedEvent = null;
    }
}
