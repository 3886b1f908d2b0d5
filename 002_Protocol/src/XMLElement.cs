using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// One element of an XML document: its name, attributes, child elements and text. The config
/// readers parse a file into the root element and walk its children.
/// </summary>
public class XMLElement
{
	private string name_ = string.Empty;
	private string content_ = string.Empty;
	private Dictionary<string, string> attributes_ = new Dictionary<string, string>();
	private ArrayList children_ = new ArrayList();

	/// <summary>
	/// Reads a whole document into this element (the root); an ill-formed document throws
	/// XmlException.
	/// </summary>
	public void parseFromReader(TextReader reader)
	{
		XmlDocument doc = new XmlDocument();
		doc.Load(reader);
		Fill(doc.DocumentElement);
	}

	private void Fill(XmlElement elem)
	{
		name_ = elem.Name;
		attributes_.Clear();
		children_.Clear();
		foreach (XmlAttribute attr in elem.Attributes)
		{
			attributes_[attr.Name] = attr.Value;
		}
		string text = string.Empty;
		foreach (XmlNode node in elem.ChildNodes)
		{
			if (node is XmlElement)
			{
				XMLElement child = new XMLElement();
				child.Fill((XmlElement)node);
				children_.Add(child);
			}
			else if (node is XmlText || node is XmlCDataSection)
			{
				text += node.Value;
			}
		}
		content_ = text.Trim();
	}

	public string getName()
	{
		return name_;
	}

	public string getContent()
	{
		return content_;
	}

	/// <summary>
	/// The attribute's text, or null when the element has none of that name.
	/// </summary>
	public object getAttribute(string name)
	{
		string value;
		return attributes_.TryGetValue(name, out value) ? value : null;
	}

	public string getStringAttribute(string name, string defaultValue)
	{
		string value;
		return attributes_.TryGetValue(name, out value) ? value : defaultValue;
	}

	/// <summary>
	/// The attribute as a number; defaultValue when it is missing or not a number.
	/// </summary>
	public int getIntAttribute(string name, int defaultValue)
	{
		string value;
		int result;
		return attributes_.TryGetValue(name, out value) && int.TryParse(value, out result) ? result : defaultValue;
	}

	/// <summary>
	/// The text of the first child element of that name, or null when there is none.
	/// </summary>
	public string getNodeValue(string name)
	{
		foreach (XMLElement child in children_)
		{
			if (child.name_ == name)
			{
				return child.content_;
			}
		}
		return null;
	}

	public ArrayList getChildren()
	{
		return children_;
	}

	public int countChildren()
	{
		return children_.Count;
	}

	public IEnumerable enumerateChildren()
	{
		return children_;
	}
}
