/*
 * Interns attributes by name in a shared case-insensitive table, so Create hands back one instance
 * per name and renaming keeps that table in step. Each new instance takes the next number from a
 * static counter as its Key. Equals, GetHashCode and Set membership all go by that number rather
 * than by the name.
 */
using System;
using System.Collections;

namespace Normalization
{
	public class Attribute: IIdentifiable, System.ICloneable
	{
		public static Hashtable _NameToAttributeMap = new Hashtable(new CaseInsensitiveHashCodeProvider(), new CaseInsensitiveComparer());
		public static int _KeyCounter = 1;

		string _Name;
		int _Key;

		private Attribute(string name)
		{
			if(name == null || name == "")
			{
				throw new ArgumentException("Name of an attribute cannot be empty or null", name);
			}
			_Name = name;
			// Keys start at 1 and rise per instance; a renamed attribute keeps its number, so sets
			// already holding it still find it.
			_Key = _KeyCounter++;
		}

		public static Attribute Create(string name)
		{
			if(_NameToAttributeMap.ContainsKey(name))
			{
				// Lookup ignores case, so Create("a") after Create("A") returns the first instance
				// with its first spelling.
				return (Attribute)_NameToAttributeMap[name];
			}
			else
			{
				Attribute attr = new Attribute(name);
				_NameToAttributeMap.Add(name, attr);
				return attr;
			}
		}


		public override bool Equals(object CompareTo)
		{
			Attribute comp;
			try
			{
				comp = (Attribute)CompareTo;
			}
			catch
			{
				return false;
			}
			if (comp == null)
				return false;
			
			return Key.ToUpper().Equals(comp.Key.ToUpper());
		}
		
		public override int GetHashCode()
		{
			return Key.GetHashCode();
		}

		public object Clone()
		{
			// Returns the same instance, so cloned collections share their attributes.
			return this;
		}

		public override string ToString()
		{
			return _Name;
		}
		
		public string Key
		{
			get
			{
				return _Key.ToString();
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				if(value == null || value.Equals(String.Empty))
				{
					throw new ArgumentException("The name may not be empty");
				}
				else
				{
					if(_NameToAttributeMap.ContainsKey(value))
					{
						throw new AttributeNameExistsException();
					}
					else
					{
						// The old entry goes before the new one is added; a name already in the
						// table in any letter case, this attribute's own included, is refused
						// above.
						_NameToAttributeMap.Remove(_Name);
						_Name = value;
						_NameToAttributeMap.Add(value, this);
					}
				}
			}
		}

		public static bool AttributeNameTaken(string name)
		{
			return _NameToAttributeMap.ContainsKey(name);
		}

	}

	public class AttributeNameExistsException : Exception
	{
		public override string Message
		{
			get
			{
				return "The attribute name is already in use";
			}
		}
	}
}
