using System.Collections.Generic;

/// <summary>
/// What the next race is: game type and mode, track and laps, the racers by slot and their start
/// grid. The menus fill it before the race scene loads; KartManager.parameter_ holds it.
/// newmaxLap_ is maxLap_ plus random, the form in which the lap count is kept out of plain sight.
/// </summary>
public class Parameter
{
    public GameType gameType_ = GameType.SINGLE;
    public GameMode gameMode_ = GameMode.ITEM_MODE;
    public DriveOption driveOption_ = DriveOption.DEVICE;
    public LevelType PveLevelType = LevelType.Invalid;
    public StageType Stage;
    public int track_;
    public int maxLap_ = 1;
    public int random;
    public int newmaxLap_ = 1;
    public KartParameter[] kart_ = new KartParameter[KartManager.MAX_MULTIKART];
    public List<int> startPositions_ = new List<int>();
    public int single_player_number;
    public int record_ai_order;
    public bool IsFriendPve;
    public bool IsInitiator;
    public int friendIdx;
    public int friendKartLevel;
}
