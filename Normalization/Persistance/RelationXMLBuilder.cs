using System;
using System.Text;

namespace Normalization.Persistance
{
	public class RelationXMLBuilder : StateSafeRelationBuilder
	{
		private const string _XmlHeader = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n";
		private StringBuilder _Xml;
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

			string result = AttributeString.Replace("&","&amp;");
			result = result.Replace("\"","&quot;");
			result = result.Replace(">","&gt;");
			result = result.Replace("<","&lt;");

			return result;
		}

		protected override void BeginRelationsImpl()
		{
			string appender = Indent() + "<Relations>\n";
			_Xml.Append(appender);
			_IndentLevel++;
		}
		protected override void EndRelationsImpl()
		{
			_IndentLevel--;
			string appender = Indent() + "</Relations>\n";
			_Xml.Append(appender);
		}
		protected override void BeginRelationImpl(RelationType TypeOfRelation, string Name, string Description)
		{
			string appender = Indent() + "<Relation type=\"" + TypeOfRelation + "\" name=\"" + MaskXmlAttributeString(Name) + "\" description=\""+MaskXmlAttributeString(Description)+"\">\n";
			_Xml.Append(appender);
			_IndentLevel++;
		}
		protected override void EndRelationImpl()
		{
			_IndentLevel--;
			string appender = Indent() + "</Relation>\n";
			_Xml.Append(appender);
		}
		protected override void BeginAttributesImpl()
		{
			string appender = Indent() + "<Attributes>\n";
			_Xml.Append(appender);
			_IndentLevel++;
		}
		protected override void AddAttributeImpl(Attribute AttributeToAdd)
		{
			string appender = Indent() + "<Attribute name=\"" + MaskXmlAttributeString(AttributeToAdd.Name) + "\"/>\n";
			_Xml.Append(appender);
		}
		
		protected override void EndAttributesImpl()
		{
			_IndentLevel--;
			string appender = Indent() + "</Attributes>\n";
			_Xml.Append(appender);
		}
		protected override void BeginFunctionalDependanciesImpl()
		{
			string appender = Indent() + "<FunctionalDependancies>\n";
			_Xml.Append(appender);
			_IndentLevel++;
		}
		protected override void BeginFunctionalDependancyImpl()
		{
			string appender = Indent() + "<FunctionalDependancy>\n";
			_Xml.Append(appender);
			_IndentLevel++;
		}


		protected override void BeginDeterminantImpl()
		{
			string appender = Indent() + "<Determinant>\n";
			_Xml.Append(appender);
			_IndentLevel++;
		}
		protected override void EndDeterminantImpl()
		{
			_IndentLevel--;
			string appender = Indent() + "</Determinant>\n";
			_Xml.Append(appender);
		}

		protected override void BeginDeterminatedImpl()
		{
			string appender = Indent() + "<Determinated>\n";
			_Xml.Append(appender);
			_IndentLevel++;
		}

		protected override void EndDeterminatedImpl()
		{
			_IndentLevel--;
			string appender = Indent() + "</Determinated>\n";
			_Xml.Append(appender);
		}

		protected override void EndFunctionalDependancyImpl()
		{
			_IndentLevel--;
			string appender = Indent() + "</FunctionalDependancy>\n";
			_Xml.Append(appender);
		}

		protected override void EndFunctionalDependanciesImpl()
		{
			_IndentLevel--;
			string appender = Indent() + "</FunctionalDependancies>\n";
			_Xml.Append(appender);
		}

		protected override object ProductImpl
		{
			get
			{
				return _Xml.ToString();
			}
		}
	}
}
