namespace Normalization.Persistance
{
	/// <summary>
	/// The enumeration RelationType gives a hint if a relation is a Simple or Composite one.
	/// </summary>
	public enum RelationType
	{
		/// <summary>
		/// Values start at 1. The driver maps any type text except "Simple" to Composite.
		/// </summary>
		Simple = 1,
		Composite = 2
	}
}
