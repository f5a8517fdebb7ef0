// Stand-in for the app store's billing service. It answers every purchase unpaid; only a test's
// own call to AnswerPaid makes it answer paid.
using System;

namespace UnityEngine.Purchasing
{
    public static class BillingStore
    {
        internal static bool paid;

        /// <summary>For tests only: later purchases are answered paid until the engine is reset.</summary>
        public static void AnswerPaid()
        {
            paid = true;
        }

        public static bool Purchase(string productId)
        {
            Console.WriteLine("Billing: " + productId + (paid ? " paid" : " unpaid"));
            return paid;
        }
    }
}
