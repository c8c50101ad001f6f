using System;
using System.Collections;

namespace Normalization
{
	/// <summary>
	/// A set whose elements are Attribute values.
	/// </summary>
	public class Tuppel : TypedSet
	{
		/// <summary>
		/// Trivial Constructor
		/// </summary>
		public Tuppel() : base(typeof(Attribute))
		{
		}

		/// <summary>
		/// Constructor with content
		/// </summary>
		public Tuppel(ICollection content) : base (content, typeof(Attribute))
		{
			
		}

		/// <summary>
		/// Constructor with attribute name string primitive parser.
		/// Format of tha Input String Parameter must be "{A,B,C,D}" or "A,B,C,D" or " { A, B, C, D } "
		/// </summary>
		public Tuppel(string commaSeparatedAttributes) : base(typeof(Attribute))
		{
			ParseString(commaSeparatedAttributes);
		}

		///<summary>
		/// Parser for the input String of Constructorparameters
		///</summary> 
		protected void ParseString(string parseString)
		{
			// Braces are dropped wherever they occur, and each comma-separated name is trimmed.
			// For example, " { A, B } " gives A and B.
			string clean = parseString.Trim().Replace("{","").Replace("}","");
			string[] attributeNames = clean.Split(',');
			
			foreach (string attributeName in attributeNames) 
			{
				base.Add(Attribute.Create(attributeName.Trim()));
			}
		}

		/// <summary>
		/// Adds the determinated side of every dependancy whose determinant lies in the result, and
		/// repeats until a pass adds nothing. For example, {A} with A-&gt;B and B-&gt;C gives
		/// {A,B,C}.
		/// </summary>
		public Tuppel GetTransitiveClosure(FunctionalDependancy[] Dependancies)
		{
			Tuppel result = new Tuppel();
			result.AddRange(this);
			int k = result.Count;
			
			// functional dependancy 
			bool changed = true;
			while (changed)
			{
				changed = false;
				foreach (FunctionalDependancy dep in Dependancies)
				{
					// A dependancy with an empty determinant is never applied.
					if (dep.Determinant.IsSubSetOf(result) && !dep.Determinant.IsEmpty) result.AddRange(dep.Determinated);
				}
				// Attributes are only ever added, so an unchanged count means a pass added nothing
				// and the loop can end.
				if (result.Count > k)
				{
					k = result.Count;
					changed = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Overload that copies the dependancies into an array
		/// </summary>
		public Tuppel GetTransitiveClosure(ICollection Dependancies)
		{
			FunctionalDependancy[] deps = new FunctionalDependancy[Dependancies.Count];
			int idx = 0;
			// Each element is cast to FunctionalDependancy, so a collection holding anything else
			// throws InvalidCastException.
			foreach (FunctionalDependancy fd in Dependancies)
			{
				deps[idx] = fd;
				++idx;
			}
			return GetTransitiveClosure(deps);
		}

		/// <summary>
		/// Just Clone and typecast the result
		/// </summary>
		public new Tuppel Clone()
		{
			return new Tuppel(base.Clone());
		}

		public void Add(Tuppel tuppel)
		{
			foreach(Attribute a in tuppel) base.Add(a);
		}
		
		public void Remove(Tuppel tuppel)
		{
			foreach(Attribute a in tuppel) base.Remove(a);
		}

		public Tuppel Create(Set Set)
		{
			return new Tuppel(Set);
		}
		
	}
}
