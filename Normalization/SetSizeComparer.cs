/*
 * Orders collections by element count, smallest first; both operands must implement ICollection.
 */
using System.Collections;

namespace Normalization
{
	public class SetSizeComparer : IComparer
	{
		public SetSizeComparer()
		{
		}
	
		public int Compare(object SetX, object SetY)
		{
			ICollection X = (ICollection)SetX;
			ICollection Y = (ICollection)SetY;
			return X.Count - Y.Count;
		}
	}
}
