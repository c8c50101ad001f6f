using System;
using System.Collections;
using Normalization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Builds small schemas from strings such as "A,B->C" and writes results as sorted strings.
	/// Attributes are shared by name across the whole program, so each test uses names of its own.
	/// </summary>
	static class Schema
	{
		public static FunctionalDependancies Dependancies(params string[] FDs)
		{
			FunctionalDependancies result = new FunctionalDependancies();
			foreach (string fd in FDs)
			{
				// Each string must contain "->"; without it Split returns a single part and
				// sides[1] throws. Any text after a second "->" is ignored.
				string[] sides = fd.Split(new string[] { "->" }, StringSplitOptions.None);
				result.Add(new FunctionalDependancy(new Tuppel(sides[0]), new Tuppel(sides[1])));
			}
			return result;
		}

		public static SimpleRelation Relation(string Name, string Attributes, params string[] FDs)
		{
			return new SimpleRelation(new Tuppel(Attributes), Dependancies(FDs), Name);
		}

		/// <summary>
		/// The members' strings, sorted and joined with " ; "
		/// </summary>
		public static string Sorted(IEnumerable Members)
		{
			ArrayList texts = new ArrayList();
			foreach (object member in Members)
			{
				texts.Add(member is Relation ? ((Relation)member).Attributes.ToString() : member.ToString());
			}
			// Ordinal order keeps the joined text independent of the current culture, so expected
			// strings match on any machine.
			texts.Sort(StringComparer.Ordinal);
			return String.Join(" ; ", (string[])texts.ToArray(typeof(string)));
		}
	}
}
