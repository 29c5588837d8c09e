// Stand-in for the app store's billing service, which cannot run here: it gives the prices the
// host set and answers every purchase and restore unpaid. Only a test's own MarkPaid changes that.
using System;
using System.Collections.Generic;

namespace Store {
	public static class Billing {
		static readonly Dictionary<string, string> prices = new Dictionary<string, string>();
		static readonly HashSet<string> paid = new HashSet<string>();

		public static void SetPrice(string productId, string price) { prices[productId] = price; }
		public static string GetPrice(string productId) { return prices.TryGetValue(productId, out string p) ? p : string.Empty; }
		public static void MarkPaid(string productId) { paid.Add(productId); }
		public static void Reset() { prices.Clear(); paid.Clear(); }

		public static void Purchase(string productId, Action<string, bool> result) { result(productId, paid.Contains(productId)); }
		public static void Restore(Action<string> restored) {
			foreach (string productId in paid) restored(productId);
		}
	}
}
