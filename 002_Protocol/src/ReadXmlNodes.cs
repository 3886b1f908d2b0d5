/// <summary>
/// Declares a void delegate that receives one XMLElement.
/// </summary>
public delegate void ReadXmlNodes(XMLElement _nodeList);
