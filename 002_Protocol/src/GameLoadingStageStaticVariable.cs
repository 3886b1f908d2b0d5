/// <summary>
/// The stage left and the stage to load (StageType values), kept across a scene change.
/// </summary>
public static class GameLoadingStageStaticVariable
{
    public static int prevStage_;
    public static int nextStage_;
}
