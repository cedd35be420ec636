/*
 * Counts of each item and currency that one purchased product grants.
 */
namespace Purchases {
	/// <summary>What one product gives.</summary>
	public class Pack {
		public int ImpulsesAmount;
		public int ShieldsAmount;
		public int MultipliersAmount;
		public int BucksAmount;
		public int CoinsAmount;
	}
}
