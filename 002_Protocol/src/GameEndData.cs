using System;

/// <summary>
/// End-of-race reward record. The empty constructor leaves every number at zero and UserID null
/// until the fields are filled.
/// </summary>
public class GameEndData
{
	public string UserID;       //유저 ID
	public int total_lucci;     //이번 판에서 얻은 총 금액 ( 레이스 + 미션 에서 얻은 금액 총합 )
    public int lucci;           //이번 판에 얻은 루찌 B
	public int item_lucci_add;  //아이템 장착 효과 적용 루찌 C
	public int item_lucci_add_per;  //아이템 장착 효과 적용 루찌 퍼센트
	public int skill_lucci_add;
    public int get_lucci_add;   //이번판 총 획득 루찌
	public int total_rush_point; //총 획득 포인트
    public int rush_point;
    public int con_victory_point_add;

	public int total_exp;       //이번 판에서 얻은 총 경험치 ( 레이스 + 미션 에서 얻은 경험치 총합 )
	public int exp;             //이번 판에서 얻은 경험치
	public int item_exp_add;    //아이템 장착에 의한 추가 경험치
	public int item_exp_add_per;    //아이템 장착에 의한 추가 경험치 퍼센트
	public int skill_exp_add;

	public int rank_silver;
	public byte rank;           //이번판 레이스 등수

	public int record;

	/// <summary>
	/// The connection flag is stored as a byte, not a bool.
	/// </summary>
	public Byte connected;      //네트워크 게임 이탈 여부

    public int winStreak; // 연승 수

    public GameEndData()
    {
    }
}
