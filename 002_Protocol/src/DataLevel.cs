/// <summary>
/// One PVE check point as the config (t_conf_pve_point) describes it: its bots, track, kind, the
/// time limit in seconds (0 for none) and the gates where items drop.
/// </summary>
public class DataLevel
{
    public DataBot[] bots;
    public int trackDefinitionId;
    public LevelType LevelType;
    public int LimitTime;
    public int[] DropItemPlanes;
}
