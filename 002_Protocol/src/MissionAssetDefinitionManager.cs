/// <summary>
/// Single shared manager, created on first access, whose CreateAssetDefinition override supplies
/// MissionAssetDefinition objects to the base manager.
/// </summary>
public class MissionAssetDefinitionManager : AssetDefinitionManager
{
    public static MissionAssetDefinitionManager instance_ = null;

    public MissionAssetDefinitionManager()
    {
    }

    public override AssetDefinition CreateAssetDefinition()
    {
        return new MissionAssetDefinition();
    }

    public static MissionAssetDefinitionManager Instance
    {
        get
        {
            // Because instance_ is public, assigning it elsewhere changes what Instance returns.
            if (instance_ == null)
                instance_ = new MissionAssetDefinitionManager();
            return instance_;
        }
    }
}
