/// <summary>
/// The stage left and the stage to load, kept across a scene change as ints.
/// </summary>
public static class GameLoadingStageStaticVariable
{
    public static int prevStage_;
    public static int nextStage_;
}
