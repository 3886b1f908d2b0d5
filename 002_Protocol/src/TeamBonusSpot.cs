/*
 * Runs a team checkpoint made of three lights. Start destroys the spot unless the race is the team
 * item mode or a PVE team level; otherwise it links each light's trigger to OnEngage and
 * subscribes OnLighting to the team light event. OnEngage, for a local kart that has not finished
 * while no win is playing, sends an engage packet, raises the shared per-team counter, deploys a
 * bonus from the team's second touch on, and raises the light event. OnLighting then colours one
 * light, or, when the team's count exceeds one, runs Win, which lights all three, plays the team
 * effect and schedules OnReset.
 */
using UnityEngine;

public class TeamBonusSpot : MonoBehaviour
{
	public int serializeNo = -1;
	private int[] teamLight = {-1, -1, -1};
	private bool[] kartHasPass;
	
	/// <summary>
	/// Static, so every spot shares one count per team; team 0 is shown blue and any other team
	/// red.
	/// </summary>
	public static int[] teamCount = new int[2];
	private static bool isWin = false;
	
	private TeamBonusSpotSingleLight left;
	private TeamBonusSpotSingleLight right;
	private TeamBonusSpotSingleLight center;
	
	private GameObject winEffectBlue;
	private GameObject winEffectRed;
	private bool isActing = false;
	
	private float revolveTime = 2.0f;
	
	/// <summary>
	/// Clears the shared counts only after a Win has set isWin, so ordinary lighting keeps them.
	/// </summary>
	public static void AfterLighting()
	{
		if (isWin) 
		{
			teamCount = new int[2];

			teamCount[0] = teamCount[1] = 0;
			isWin = false;
		}
	}
	
	private void Deploy(KartBasicController kart)
	{
		GameItem item = GameItem.NONE;
		Core.EventSystem.RaiseTeamBonusDeploy(item, kart.kartIndex_, -1);
	}
	
	void OnDestroy()
	{
		Core.EventSystem.TeamLightEvent -= OnLighting;
	}
	
	private void OnEngage(KartBasicController kart, int id)
	{
		if(
			!(kart is NetController)
			&& !KartManager.Instance.goCourse_.IsKartGoalIn(kart.kartIndex_)
			&& !isActing)
		{
			TeamBonusEngageRequest request = new TeamBonusEngageRequest();
			request.Packet = new RushTeamBonusEngagePacket(kart.kartIndex_, id);
			ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
			
			int teamNo = KartManager.Instance.goCourse_.GetTeamNo(kart.kartIndex_);
			
			// Pre-increment: a team's first touch makes the count 1, so nothing is deployed; its
			// second makes it 2 > 1, which deploys.
			if(++teamCount[teamNo] > 1)
			{
				Deploy(kart);
			}
			Core.EventSystem.RaiseTeamLight(kart.kartIndex_, id);
		}
	}
	
	private void OnLighting(int id, int lightId)
	{

		int teamNo = KartManager.Instance.goCourse_.GetTeamNo(id);
		
		// For local karts OnEngage has already raised the count before firing the event, so a
		// team's second light reaches Win here.
		if(teamCount[teamNo] > 1)
		{
			Win(teamNo);
		}
		else
		{
			if(lightId == 0)
			{
				left.SetColor(teamNo == 0);
			}
			else if(lightId == 1)
			{
				center.SetColor(teamNo == 0);
			}
			else
			{
				right.SetColor(teamNo == 0);
			}
		}
	}
	
	
	public void OnPass(KartBasicController kart)
	{
	}
	
	

	public void OnReset()
	{
		for(int i = 0; i < KartManager.MAX_KART; ++i)
		{
			kartHasPass[i] = false;
		}
		left.Reset();
		center.Reset();
		right.Reset();
		isActing = false;
		winEffectBlue.SetActive(false);
		winEffectRed.SetActive(false);
	}
	
	public static int Serialize()
	{
		// Spots are numbered in the order FindObjectsOfType returns them, and the count is
		// returned.
		TeamBonusSpot[] spots = FindObjectsOfType(typeof(TeamBonusSpot)) as TeamBonusSpot[];
		int n = spots.Length;
		for(int i = 0; i < n; ++i)
		{
			spots[i].serializeNo = i;
		}
		return n;
	}
	
	// Use this for initialization
	void Start () 						
	{
		//不是组队竞速，也不是关卡组队赛 
		if (Pvp.LogicManage.getLogicManage.selectType != Pvp.RaceType.Team_Item_Model) 
		{
			if (KartManager.Instance.parameter_.gameType_ != GameType.PVE || !PveManager.Instance.IsTeamLevel())
			{
				Destroy(gameObject);
				return;
			}
		}
		
		kartHasPass = new bool[KartManager.MAX_KART];
		for(int i = 0; i < KartManager.MAX_KART; ++i)
		{
			kartHasPass[i] = false;
		}
	
		// Subscribing happens only after the mode check has passed, and OnDestroy removes the
		// handler.
		Core.EventSystem.TeamLightEvent += OnLighting;
		left = transform.Find("leftLight").GetComponent<TeamBonusSpotSingleLight>();
		left.Init(0, OnEngage);
		center = transform.Find("centerLight").GetComponent<TeamBonusSpotSingleLight>();
		center.Init(1, OnEngage);
		right = transform.Find("rightLight").GetComponent<TeamBonusSpotSingleLight>();
		right.Init(2, OnEngage);
		
		winEffectBlue = transform.Find("win_effect_blue").gameObject;
		if(winEffectBlue == null)
		{
			Destroy(gameObject);
			return;
		}
		winEffectRed = transform.Find("win_effect_red").gameObject;
		if(winEffectRed == null)
		{
			Destroy(gameObject);
			return;
		}
		// Each spot's Start resets the shared counts as well.
		teamCount = new int[2];
		teamCount[0] = teamCount[1] = 0;
		OnReset ();
		
	}
	
	// Update is called once per frame
	void Update () 						
	{
	
	}
	
	private void Win(int teamNo)
	{
		
		bool isBlue = teamNo == 0;
		left.SetColor(isBlue);
		center.SetColor(isBlue);
		right.SetColor(isBlue);
		isWin = true;
		// OnReset is invoked by name after revolveTime (2 s). Until then isActing makes OnEngage
		// ignore every kart.
		Invoke ("OnReset", revolveTime);
		isActing = true;
		
		if(isBlue)
		{
			winEffectBlue.SetActive(true);
			ParticleSystem[] pss = winEffectBlue.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem ps in pss)
			{
				ps.Play();
			}
		}
		else
		{
			winEffectRed.SetActive(true);
			ParticleSystem[] pss = winEffectRed.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem ps in pss)
			{
				ps.Play();
			}
		}
	}
}
