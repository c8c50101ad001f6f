namespace Normalization.Persistance
{
	/// <summary>
	/// BuilderStates gives a hint wich BuilderState will be reached after a method is called
	/// </summary>
	public enum BuilderStates
	{
		/// <summary>
		/// Values start at 1, so the default value 0 names no state.
		/// </summary>
		StartEnd = 1,
		EditRelations = 2,
		EditCompositeRelation = 3,
		EditSimpleRelation = 4,
		EditTuppel = 5,
		EditFunctionalDependancies = 6,
		EditFunctionalDependancy = 7
	}
}
