/*
 * Defines cloneable objects that expose a read-only string Key.
 */
using System;

namespace Normalization
{
	public interface IIdentifiable : ICloneable
	{
		System.String Key
		{
			get;
		}
	}
}
