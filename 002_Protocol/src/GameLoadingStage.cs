/// <summary>
/// The stages loaded between scenes; the value indexes KartDefine.STAGE_SCNE_NAME.
/// </summary>
public enum GameLoadingStage
{
    MAIN_MENU,
    RACE,
}
