// Stand-in for the billing plug-in (PELDERIXAndroidInApp): every purchase is answered unpaid, through the
// handler's NetworkCallFailure. Only a test's own call sets paid, which sends PurchaseSuccessful(id) to the
// handler's object, as the engine's SendMessage does.
using System;
using UnityEngine;

namespace PELDERIXAndroidInApp {
	public abstract class PELDERIXNetworkHandlerDelegate : MonoBehaviour {
		public abstract void NetworkCallFailure (string errorMsg);
		public abstract void NetworkCallSuccess (string data);
	}

	public static class AndroidInAppPurchases {
		public static bool paid;

		public static void PurchaseItem (string id, PELDERIXNetworkHandlerDelegate handler) {
			Console.WriteLine ("PurchaseItem " + id);
			if (paid) handler.SendMessage ("PurchaseSuccessful", id);
			else handler.NetworkCallFailure ("not paid");
		}
	}
}
