/*
 * Maps each of two store product ids to the fixed Pack it grants, through one shared instance.
 */
using System.Collections.Generic;

namespace Purchases {
	/// <summary>The contents of the shop's packs, by product id.</summary>
	public class PurchasesManager {
		public static readonly PurchasesManager Instance = new PurchasesManager ();
		private Dictionary<string, Pack> packs = new Dictionary<string, Pack> {
			{ "com.example.cowboys.horse.racing.field.starterpackshop", new Pack { ImpulsesAmount = 5, ShieldsAmount = 3, MultipliersAmount = 2, BucksAmount = 20, CoinsAmount = 5000 } },
			{ "com.example.cowboys.horse.racing.field.boostpack", new Pack { ImpulsesAmount = 10, ShieldsAmount = 8, MultipliersAmount = 6, BucksAmount = 15, CoinsAmount = 2500 } }
		};

		/// <summary>
		/// An id missing from the table throws KeyNotFoundException rather than returning null.
		/// </summary>
		public Pack GetPackWithId (string id) {
			return packs[id];
		}
	}
}
