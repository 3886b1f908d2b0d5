using System.Collections.Generic;
using System.IO;

namespace Common
{
	/// <summary>
	/// Resource entries (id, name, asset) by id, made by CreateResourceElem from the children of
	/// an XML definition.
	/// </summary>
	public class ResourceManager
	{
		private static ResourceManager instance_;

		private Dictionary<int, ResourceElem> elems_ = new Dictionary<int, ResourceElem>();

		public static ResourceManager Instance
		{
			get
			{
				if (instance_ == null)
				{
					instance_ = new ResourceManager();
				}
				return instance_;
			}
		}

		public virtual ResourceElem CreateResourceElem()
		{
			return new ResourceElem();
		}

		/// <summary>
		/// Reads every child of the document; a child lacking id, name or asset is skipped.
		/// </summary>
		public void Initialize(string xml)
		{
			XMLElement root = new XMLElement();
			root.parseFromReader(new StringReader(xml));
			foreach (XMLElement child in root.enumerateChildren())
			{
				ResourceElem elem = CreateResourceElem();
				if (elem.Initialize(child))
				{
					elems_[elem.Id] = elem;
				}
			}
		}

		public ResourceElem GetElem(int id)
		{
			ResourceElem elem;
			elems_.TryGetValue(id, out elem);
			return elem;
		}
	}
}
