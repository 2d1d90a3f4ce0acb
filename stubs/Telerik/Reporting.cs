// Stand-in for Telerik Reporting, Telerik.Reporting and Telerik.Reporting.XmlSerialization: the report definition (.trdx XML, .trdp zip of it) as named items and parameters.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Telerik.Reporting
{
	public interface IReportDocument { }

	/// <summary>
	/// Un elemento del informe (sección, TextBox, HtmlTextBox...) con sus hijos por nombre.
	/// </summary>
	public class ReportItemBase
	{
		internal XElement Xml;

		internal ReportItemBase(XElement xml)
		{
			Xml = xml;
			Name = (string)xml.Attribute("Name");
			Items = new ItemCollection();
			foreach (XElement hijo in Hijos(xml, "Items")) Items.Add(new ReportItemBase(hijo));
		}

		public string Name { get; set; }

		public ItemCollection Items { get; private set; }

		internal static IEnumerable<XElement> Hijos(XElement xml, string contenedor)
		{
			return xml.Elements().Where(e => e.Name.LocalName == contenedor).SelectMany(e => e.Elements());
		}
	}

	public class ItemCollection : List<ReportItemBase>
	{
		/// <summary>
		/// null si no hay un elemento con ese nombre.
		/// </summary>
		public ReportItemBase this[string key] { get { return Find(i => i.Name == key); } }
	}

	public class ReportParameter
	{
		public string Name { get; set; }
		public object Value { get; set; }
	}

	public class ReportParameterCollection : List<ReportParameter>
	{
		public ReportParameter this[string key] { get { return Find(p => p.Name == key); } }
	}

	public class Report : ReportItemBase, IReportDocument
	{
		internal Report(XElement xml) : base(xml)
		{
			ReportParameters = new ReportParameterCollection();
			foreach (XElement p in Hijos(xml, "ReportParameters"))
				ReportParameters.Add(new ReportParameter { Name = (string)p.Attribute("Name"), Value = (string)p.Attribute("Value") });
		}

		public ReportParameterCollection ReportParameters { get; private set; }

		public object DataSource { get; set; }
	}

	/// <summary>
	/// Un .trdp es un zip con la definición XML (definition.xml).
	/// </summary>
	public class ReportPackager
	{
		public IReportDocument UnpackageDocument(Stream packageStream)
		{
			using (ZipArchive zip = new ZipArchive(packageStream, ZipArchiveMode.Read, true))
			{
				ZipArchiveEntry e = zip.GetEntry("definition.xml") ?? zip.Entries.First(x => x.Name.EndsWith(".xml") && !x.Name.StartsWith("["));
				using (Stream s = e.Open())
				using (XmlReader r = XmlReader.Create(s, new XmlReaderSettings { IgnoreWhitespace = true }))
				{
					return (Report)new XmlSerialization.ReportXmlSerializer().Deserialize(r);
				}
			}
		}
	}

	public abstract class ReportSource { }

	public class InstanceReportSource : ReportSource
	{
		public IReportDocument ReportDocument { get; set; }
	}
}

namespace Telerik.Reporting.XmlSerialization
{
	public class ReportXmlSerializer
	{
		public object Deserialize(XmlReader reader)
		{
			return new Report(XDocument.Load(reader).Root);
		}
	}
}
