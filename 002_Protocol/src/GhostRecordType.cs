/// <summary>
/// Where a ghost record comes from.
/// </summary>
public enum GhostRecordType
{
    LOCAL,
    SERVER,
}
