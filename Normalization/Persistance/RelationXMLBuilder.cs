/*
 * Serializes a relation structure as indented XML text, appended to one StringBuilder that starts
 * with an XML declaration. Each Begin override writes an opening element and raises the shared
 * indent level. Each End override lowers the level first and then writes the closing element, so
 * every closing tag sits at the same depth as its opening tag. Reading ProductImpl returns the
 * text gathered so far.
 */
using System;
using System.Text;

namespace Normalization.Persistance
{
	public class RelationXMLBuilder : StateSafeRelationBuilder
	{
		private const string _XmlHeader = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n";
		private StringBuilder _Xml;
		/// <summary>
		/// Current nesting depth: each Begin override raises it by one and the matching End
		/// override lowers it by one.
		/// </summary>
		private int _IndentLevel = 0;

		/// <summary>
		/// The default constructor
		/// </summary>
		public RelationXMLBuilder()
		{
			_Xml = new StringBuilder();
			_Xml.Append(_XmlHeader);
		}

		/// <summary>
		/// returns one tab for each IndentLevel
		/// </summary>
		private string Indent()
		{
			// Builds the prefix with one tab per level, so level 2 gives two tabs.
			StringBuilder result = new StringBuilder();
			for (int c= 0;c<_IndentLevel;c++)
			{
				result.Append("\t");
			}
			
			return result.ToString();
		}

		/// <summary>
		/// Safens Strings before written to XML
		/// </summary>
		private string MaskXmlAttributeString(string AttributeString)
		{
			if (AttributeString == null)
				return null;

			// Ampersands are replaced first so the & inside entities added afterwards is not
			// escaped again; for example a<b&c becomes a&lt;b&amp;c.
			string result = AttributeString.Replace("&","&amp;");
			result = result.Replace("\"","&quot;");
			result = result.Replace(">","&gt;");
			result = result.Replace("<","&lt;");

			return result;
		}

		protected override void BeginRelationsImpl()
		{
			_Xml.Append(Indent() + "<Relations>\n");
			_IndentLevel++;
		}
		protected override void EndRelationsImpl()
		{
			// Lowering the level before writing puts the closing tag at the same indent as its
			// opening tag.
			_IndentLevel--;
			_Xml.Append(Indent() + "</Relations>\n");
		}
		protected override void BeginRelationImpl(RelationType TypeOfRelation, string Name, string Description)
		{
			// The enum is concatenated by its name, giving type="Simple" or type="Composite"; a
			// null name or description becomes an empty attribute value.
			_Xml.Append(Indent() + "<Relation type=\"" + TypeOfRelation + "\" name=\"" + MaskXmlAttributeString(Name) + "\" description=\""+MaskXmlAttributeString(Description)+"\">\n");
			_IndentLevel++;
		}
		protected override void EndRelationImpl()
		{
			_IndentLevel--;
			_Xml.Append(Indent() + "</Relation>\n");
		}
		protected override void BeginAttributesImpl()
		{
			_Xml.Append(Indent() + "<Attributes>\n");
			_IndentLevel++;
		}
		protected override void AddAttributeImpl(Attribute AttributeToAdd)
		{
			// Attributes are written as self-closing elements, so the indent level does not
			// change.
			_Xml.Append(Indent() + "<Attribute name=\"" + MaskXmlAttributeString(AttributeToAdd.Name) + "\"/>\n");
		}
		
		protected override void EndAttributesImpl()
		{
			_IndentLevel--;
			_Xml.Append(Indent() + "</Attributes>\n");
		}
		protected override void BeginFunctionalDependanciesImpl()
		{
			_Xml.Append(Indent() + "<FunctionalDependancies>\n");
			_IndentLevel++;
		}
		protected override void BeginFunctionalDependancyImpl()
		{
			_Xml.Append(Indent() + "<FunctionalDependancy>\n");
			_IndentLevel++;
		}


		protected override void BeginDeterminantImpl()
		{
			_Xml.Append(Indent() + "<Determinant>\n");
			_IndentLevel++;
		}
		protected override void EndDeterminantImpl()
		{
			_IndentLevel--;
			_Xml.Append(Indent() + "</Determinant>\n");
		}

		protected override void BeginDeterminatedImpl()
		{
			_Xml.Append(Indent() + "<Determinated>\n");
			_IndentLevel++;
		}

		protected override void EndDeterminatedImpl()
		{
			_IndentLevel--;
			_Xml.Append(Indent() + "</Determinated>\n");
		}

		protected override void EndFunctionalDependancyImpl()
		{
			_IndentLevel--;
			_Xml.Append(Indent() + "</FunctionalDependancy>\n");
		}

		protected override void EndFunctionalDependanciesImpl()
		{
			_IndentLevel--;
			_Xml.Append(Indent() + "</FunctionalDependancies>\n");
		}

		protected override object ProductImpl
		{
			get
			{
				// The returned text includes the XML declaration added by the constructor.
				return _Xml.ToString();
			}
		}
	}
}
