// Stand-in for the native bridge to the phone's store, apps and browser.
using System;
using System.Collections.Generic;

namespace LabCave {
	/// <summary>Installed apps are a settable set; purchases are unpaid unless PayPurchases is set.</summary>
	public static class Bridge {
		public static HashSet<string> InstalledPackages = new HashSet<string> ();
		public static bool PayPurchases;
		public static event Action<string, bool> OnPackageInstalled;
		public static event Action<string, bool> OnTransactionFinished;
		private static HashSet<string> listenedEvents = new HashSet<string> ();
		private static Dictionary<string, string> prices = new Dictionary<string, string> {
			{ "com.example.cowboys.horse.racing.field.packstarter", "$1.99" },
			{ "com.example.cowboys.horse.racing.field.starterpackshop", "$4.99" },
			{ "com.example.cowboys.horse.racing.field.boostpack", "$2.99" }
		};

		public static void addEventListener (string name) {
			listenedEvents.Add (name);
		}

		public static void CheckIsPackageInstalled (string package) {
			if (listenedEvents.Contains ("PACKAGE_INSTALLED"))
				OnPackageInstalled?.Invoke (package, InstalledPackages.Contains (package));
		}

		public static string getProductLocalizedPrice (string productId) {
			return prices[productId];
		}

		public static void buyProduct (string productId) {
			if (listenedEvents.Contains ("TRANSACTION_FINISHED"))
				OnTransactionFinished?.Invoke (productId, PayPurchases);
		}

		public static void openUrl (string url) {
			Console.WriteLine ("Opened " + url);
		}
	}
}
