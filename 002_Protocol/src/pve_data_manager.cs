/// <summary>
/// The statistics of the PVE race under way (pve_game_data), which LevelTrace fills and the
/// result screens read; reset starts a new race's.
/// </summary>
public class pve_data_manager
{
    private static pve_data_manager instance_;

    public static pve_data_manager Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new pve_data_manager();
            }
            return instance_;
        }
    }

    public pve_game_data data = new pve_game_data();

    public void reset()
    {
        data = new pve_game_data();
    }
}
