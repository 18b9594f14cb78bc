// Stand-in for the app store's billing: a product the game server asks the player to pay for stays
// unpaid; only a test's own call, Billing.Pay, pays it. The client then tells the game server (PlayerRecharge), and the
// server's reply (a plain Callback) reaches the screen that asked.
using System;
using System.Collections.Generic;
using EvdeRex;
using EvdeRex.Phobos;
using purchase;
using UnityEngine;

public static class Billing
{
    public class Purchase
    {
        public Product product;
        internal Action<Callback> granted;
    }

    /// <summary>The purchases asked for and not paid, oldest first.</summary>
    public static readonly List<Purchase> Unpaid = new List<Purchase>();

    static Billing()
    {
        Frames.Resetting += Unpaid.Clear;
    }

    internal static void Ask(Product product, Action<Callback> granted)
    {
        Unpaid.Add(new Purchase { product = product, granted = granted });
        HostCalls.Record("Billing.Unpaid", product);
    }

    /// <summary>Test side: the player pays; the server's PlayerRecharge reply is handed to the screen on the next frame.</summary>
    public static void Pay(Purchase purchase)
    {
        Unpaid.Remove(purchase);
        QuaviNor.ServiceNetworkManager.Instance.Service.InvokeMethod(new PlayerRecharge { product = purchase.product }, true, (NetHead head, NetCommand reply) =>
        {
            var callback = reply as Callback;
            if (head.Errno == 0 && callback != null && purchase.granted != null)
                purchase.granted(callback);
        });
    }
}

public static partial class MethodExtensionGlobal
{
    /// <summary>Asks the store to take the payment for the product; the callback gets the server's grant once it is paid.</summary>
    public static void PurchaseIfNeed(this NetCommand reply, Product product, Action<Callback> callback)
    {
        Billing.Ask(product, callback);
    }
}
