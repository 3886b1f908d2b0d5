/// <summary>
/// Holds an id, name and asset taken from XML attributes. Initialize returns false on a null
/// element or any missing attribute, treating -1 and empty as not found.
/// </summary>
public class ResourceElem
{
    protected int id_;
    protected string name_;
    protected string asset_;

    public ResourceElem()
    {
    }

    public bool Initialize(XMLElement elem)
    {
        if (elem == null)
            return false;

        id_ = elem.getIntAttribute("id", -1);
        // An actual id of -1 cannot be told apart from a missing one, so it is rejected too.
        if (id_ == -1)
            return false;
        name_ = elem.getStringAttribute("name", string.Empty);
        if (name_ == string.Empty)
            return false;
        asset_ = elem.getStringAttribute("asset", string.Empty);
        if (asset_ == string.Empty)
            return false;
        return true;
    }

    public override string ToString()
    {
        return string.Format("{0} : {1} {2} ", id_, name_, asset_);
    }

    public string Asset { get { return asset_; } }
    public int Id { get { return id_; } }
    public string Name { get { return name_; } }
}
