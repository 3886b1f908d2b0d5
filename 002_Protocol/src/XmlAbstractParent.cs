/// <summary>
/// A config table read from an XML file: RegisteredXml starts the load (LocalXmlLoad.LoadXML),
/// which hands the root element to SaveXmlMem to fill the table.
/// </summary>
public abstract class XmlAbstractParent
{
	public abstract void RegisteredXml();

	protected abstract void SaveXmlMem(XMLElement _list);
}
