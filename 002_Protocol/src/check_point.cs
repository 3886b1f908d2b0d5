/// <summary>
/// Plain data record for one stage: track display fields, an AI string, three condition slots, four
/// reward icon ids, three AI ids with star levels, costs and play counters. max_last_times starts
/// at 5 and islock starts true.
/// </summary>
public class check_point
{
	public int id;

	public int index;

	public string track_small_pic;

	public string track_name;

	public string ai;

	public condition main_conditions;

	public condition conditions_1;

	public condition conditions_2;

	public int last_times;

	public int max_last_times = 5;

	public string description;

	public bool islock = true;

	public long reward_icon1;

	public long reward_icon2;

	public long reward_icon3;

	public long reward_icon4;

	public long Ai1_id;

	public int Ai1_star_level;

	public long Ai2_id;

	public int Ai2_star_level;

	public long Ai3_id;

	public int Ai3_star_level;

	public int cost_oil;

	public int haved_stars;

	public int max_played_times;

	public int used_played_times;

	public string pveIcon;

	public string pveName;

	public byte diff;

	public byte match_type;

	public int singleRecord;
}
