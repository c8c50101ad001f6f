namespace Normalization
{
	/// <summary>
	/// This class is the base class for all normalizers which implement diferent
	/// algorithms, such as pseudo bernstein synthesis or consistent bernstein
	/// synthesis
	/// </summary>
	public abstract class Normalizer
	{
		#region Members

		private Relation _StartRelation;

		private CompositeRelation _ResultRelation;
		
		#endregion
		
		#region Constructors

		/// <summary>
		/// This method instantiates a new object which normalizes NormalizeRelation
		/// with the respective algorithm
		/// </summary>
		/// <param name="NormalizeRelation">the relation to normalize</param>
		public Normalizer(Relation NormalizeRelation)
		{
			_StartRelation = NormalizeRelation;
			// This virtual call runs before the subclass constructor body, so overrides of
			// Normalize must work only from the parameter and not from fields set there.
			_ResultRelation = Normalize(_StartRelation);
		}

		#endregion

		#region Normalizer methods

		/// <summary>
		/// This abstract method is implemented in sub-classes to perform the
		/// normalization with a different normalization algorithm every time
		/// </summary>
		/// <param name="NormalizeRelation">the Relation which is to be normalized</param>
		protected abstract CompositeRelation Normalize(Relation NormalizeRelation);
	
		#endregion
		
		#region Properties

		/// <summary>
		/// This property returns the result of the normalization process
		/// </summary>
		public CompositeRelation Normalized
		{
			get
			{
				// The result is computed once, in the constructor. Normalizing another relation
				// takes a new normalizer.
				return _ResultRelation;
			}
		}

		#endregion
	}

}
