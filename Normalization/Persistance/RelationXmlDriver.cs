using System;
using System.Xml;
using System.Collections;

namespace Normalization.Persistance
{
	public class RelationXmlDriver
	{
		private XmlDocument _Xml;
		private IRelationBuilder _Builder;

		/// <summary>
		/// A Hashtable of Attribute.Name and Attribute object pairs for deserialization
		/// </summary>
		private Hashtable _AttributeLookup;


		///<summary>
		///Constructor
		///</summary>
		///<param name="XML">XML Document from wich the Relationstructure will be driven</param>
		///<param name="Builder">A IRelationBuilder wich will be used</param>
		public RelationXmlDriver(string XML, IRelationBuilder Builder)
		{
			_Builder = Builder;

			_Xml = new XmlDocument();
			_Xml.LoadXml(XML);
		}

		/// <summary>
		/// Unsafens Strings last probably escaped by XmlWriter
		/// </summary>
		private string UnMaskXmlAttributeString(string AttributeString)
		{
			if (AttributeString == null)
				return null;

			// Only these three entities are replaced; "&amp;" stays as written.
			string result = AttributeString.Replace("&quot;","\"");
			result = result.Replace("&gt;",">");
			result = result.Replace("&lt;","<");

			return result;
		}


		/// <summary>
		/// Every Attribute element in the document is registered before any builder call, so
		/// DriveAttribute can find attributes used inside relations and dependencies.
		/// </summary>
		public void Drive()
		{
			// Create Attributes
			_AttributeLookup = new Hashtable(new CaseInsensitiveHashCodeProvider(),new CaseInsensitiveComparer());
			
			foreach (XmlNode AttributeNode in _Xml.GetElementsByTagName("Attribute"))
			{
				// A missing "name" attribute makes the indexer return null, and .Value then
				// throws.
				string attributeName = AttributeNode.Attributes["name"].Value;

				// The lookup ignores case. Equal names reuse the first Attribute, and a spelling
				// that differs from the stored Name throws.
				if (_AttributeLookup.Contains(attributeName))
				{
					if (attributeName != ((Attribute)_AttributeLookup[attributeName]).Name) throw new Exception("XML contains two Attributes with equal IDs and different names!");
				}
				else
				{
					Attribute a = Attribute.Create(attributeName);
					_AttributeLookup.Add(attributeName,a);
				}
			}

			
			// Start drive
			_Builder.BeginRelations();

			// Every child of every Relations element is driven as a relation.
			foreach (XmlNode RelationsNode in _Xml.GetElementsByTagName("Relations"))
			{
				// Iterate over each Relation stored in the Xml
				foreach (XmlNode RelationNode in RelationsNode.ChildNodes)
				{
					DriveRelation(RelationNode);
				}
			}

			_Builder.EndRelations();
		}
		
		private void DriveRelation(XmlNode RelationNode)
		{
			string Name = RelationNode.Attributes["name"].Value;
			string Description = RelationNode.Attributes["description"].Value;
			RelationType Type;

			// The comparison is case-sensitive, so "simple" yields Composite.
			if (RelationNode.Attributes["type"].Value == "Simple")
			{
				Type = RelationType.Simple;
			}
			else
			{
				Type = RelationType.Composite;
			}

			_Builder.BeginRelation(Type, Name, UnMaskXmlAttributeString(Description));
			

			// Children are handled in document order, and unknown names are ignored. A nested
			// Relation is driven before this EndRelation, so the builder sees it nested.
			foreach (XmlNode ChildNode in RelationNode)
			{
				/*
				 * Create Attributelist
				 */
				if (ChildNode.Name == "Attributes")
				{
					XmlNode AttributesNode = ChildNode;
					_Builder.BeginAttributes();
					foreach (XmlNode AttributeNode in AttributesNode)
					{
						DriveAttribute(AttributeNode);
					}
					_Builder.EndAttributes();
				}
			
				/*
				 * Create Dependancies if exist
				 */
				if (ChildNode.Name == "FunctionalDependancies")
				{
					XmlNode DependanciesNode = ChildNode;
					_Builder.BeginFunctionalDependancies();
					/*
					 * The Driver doesnt know if the a tags FunctionalDependancies contains one or more than one Dependancies.
					 * So we just assume it could contain more.
					 */
					foreach (XmlNode DependancyNode in DependanciesNode.ChildNodes)
					{
						_Builder.BeginFunctionalDependancy();
						foreach (XmlNode DeterminantNode in DependancyNode.ChildNodes)
						{
							// Any child not named "Determinant" is treated as the determinated
							// side.
							if (DeterminantNode.Name == "Determinant") _Builder.BeginDeterminant();
							else _Builder.BeginDeterminated();
							foreach (XmlNode AttributeNode in DeterminantNode.ChildNodes)
							{
								DriveAttribute(AttributeNode);
							}
							if (DeterminantNode.Name == "Determinant") _Builder.EndDeterminant();
							else _Builder.EndDeterminated();
						}
						_Builder.EndFunctionalDependancy();
					}
					_Builder.EndFunctionalDependancies();
				}

				/*
				 * Create Child-relation
				 * Recursion is great!
				 */
				if (ChildNode.Name == "Relation") DriveRelation(ChildNode);
			}
			_Builder.EndRelation();
		}

		private void DriveAttribute(XmlNode AttributeNode)
		{
			string Name = AttributeNode.Attributes["name"].Value;
			// The name is in the lookup only if this node is an Attribute element. Otherwise null
			// is passed to the builder.
			_Builder.AddAttribute((Attribute)_AttributeLookup[Name]);
		}
	}
}
