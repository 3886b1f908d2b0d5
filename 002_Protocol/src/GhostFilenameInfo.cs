using System.IO;

/// <summary>
/// A ghost record file: its path and the name without folder and extension.
/// </summary>
public class GhostFilenameInfo
{
    public string filepath_;
    public string name_;

    public GhostFilenameInfo(string filepath)
    {
        filepath_ = filepath;
        name_ = Path.GetFileNameWithoutExtension(filepath);
    }
}
