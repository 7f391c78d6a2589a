namespace OCA
{
	/// <summary>
	/// Черты характера
	/// </summary>
	public enum Traits
	{
		/// <summary>
		/// Values run 0 through 9 without gaps, ten traits in all.
		/// </summary>
		A = 0,

		B = 1,

		C = 2,

		D = 3,

		E = 4,

		F = 5,

		G = 6,

		H = 7,

		I = 8,

		J = 9,
	}
}
