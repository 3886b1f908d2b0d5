/// <summary>
/// Pairs a ghost record type with filename info, given directly or built from a path;
/// GenerateRandomValue returns the stored value, which both constructors set to 10.
/// </summary>
public class GhostRecordInfo
{
    public GhostRecordType type_;
    public int randomValue_;

    public GhostFilenameInfo filenameInfo_;

    public GhostRecordInfo(GhostFilenameInfo info, GhostRecordType type)
    {
        filenameInfo_ = info;
        type_ = type;
        randomValue_ = 10;
    }

    public GhostRecordInfo(string filepath, GhostRecordType type)
    {
        filenameInfo_ = new GhostFilenameInfo(filepath);
        type_ = type;
        randomValue_ = 10;
    }

    public int GenerateRandomValue(float standardFinishTime)
    {
        return randomValue_;
    }
};
