using System;

namespace Normalization
{
	/// <summary>
	/// A functional dependancy X -> Y: the attributes of the Determinant X
	/// determine the attributes of the Determinated Y.
	/// </summary>
	public class FunctionalDependancy : IIdentifiable
	{
		#region Members

		/// <summary>
		/// The constructor stores both Tuppels as given, without copying, so later changes to those
		/// Tuppels also change this dependancy and its Key.
		/// </summary>
		Tuppel _Determinant;
		Tuppel _Determinated;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates the dependancy Determinant -> Determinated
		/// </summary>
		/// <param name="Determinant">the determining attributes</param>
		/// <param name="Determinated">the determined attributes</param>
		public FunctionalDependancy(Tuppel Determinant, Tuppel Determinated)
		{
			_Determinant = Determinant;
			_Determinated = Determinated;
		}

		#endregion

		#region Instance methods

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Clones the dependancy together with both of its Tuppels
		/// </summary>
		/// <returns>a clone of this dependancy</returns>
		public FunctionalDependancy Clone()
		{
			// Both sides are cloned as well, so the Tuppels of the clone and of this dependancy
			// are never the same instances.
			return new FunctionalDependancy(_Determinant.Clone(), _Determinated.Clone());
		}

		/// <summary>
		/// Builds a human readable string such as "A,B -> C"
		/// </summary>
		/// <returns>the human readable string representation</returns>
		public override string ToString()
		{
			return _Determinant.ToString() + " -> " + _Determinated.ToString();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The determining attributes
		/// </summary>
		public Tuppel Determinant
		{
			get
			{
				return _Determinant;
			}
		}

		/// <summary>
		/// The determined attributes
		/// </summary>
		public Tuppel Determinated
		{
			get
			{
				return _Determinated;
			}
		}

		/// <summary>
		/// The key is made from the keys of both sides, so equal dependancies have equal keys
		/// </summary>
		public string Key
		{
			get
			{
				// If the two sides have keys "A,B" and "C", the key is "A,B->C". The arrow keeps X
				// -> Y and Y -> X apart.
				return _Determinant.Key + "->" + _Determinated.Key;
			}
		}

		#endregion
	}
}
