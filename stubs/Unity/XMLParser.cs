// Replacement for the XMLParser plug-in, over System.Xml: Parse() gives the top element; Children
// holds its child elements and text nodes, and a text node's value is its text.
using System.Collections.Generic;
using System.Xml;

public class XMLElement
{
	public string name;
	public string value;
	public List<XMLElement> Children = new List<XMLElement>();
}

public class XMLParser
{
	private readonly string text;

	public XMLParser(string text)
	{
		this.text = text;
	}

	public XMLElement Parse()
	{
		XmlDocument document = new XmlDocument();
		document.LoadXml(text);
		return Convert(document.DocumentElement);
	}

	private static XMLElement Convert(XmlNode node)
	{
		XMLElement element = new XMLElement { name = node.Name, value = node is XmlElement ? null : node.Value };
		foreach (XmlNode child in node.ChildNodes)
		{
			element.Children.Add(Convert(child));
		}
		return element;
	}
}
