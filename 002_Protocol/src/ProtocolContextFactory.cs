/// <summary>
/// Gives out one shared packet object for each packet type and exposes one process-wide factory
/// through Instance. Each packet is built the first time it is requested and then cached. Callers
/// reach packets through Instance.getXxx. Every later call returns the same cached object, so
/// values one caller writes into a packet are still there for the next caller. The cache lives on
/// each factory object, so a factory made with the public constructor has its own separate set of
/// packets.
/// </summary>
internal class ProtocolContextFactory
{
	/// <summary>
	/// Stays null until Instance is first read, then holds the factory that every later read of
	/// Instance returns.
	/// </summary>
	private static ProtocolContextFactory instance;

	/// <summary>
	/// Each packet field starts null and is filled by its getter on first access. This class never
	/// clears or replaces it after that.
	/// </summary>
	private VerifyChallengePacket verifyChallengePacket;

	private AcceptChallengePacket acceptChallengePacket;

	private ChallengeListPacket challengeListPacket;

	private ChallengeResultPacket challengeResultPacket;

	private ChallengeListDetailPacket challengeListDetailPacket;

	private ChallengeRecommendFriendPacket challengeRecommendFriendPacket;

	private SpeedChampionFriendRnakingPacket speedChampionFriendRnakingPacket;

	private SpeedChampionGameResultPacket speedChampionGameResultPacket;

	private SpeedChampionRankingPacket speedChampionRankingPacket;

	private AcceptChallengeResultPacket acceptChallengeResultPacket;

	private LucciStartItemBuyPacket luccistartItemBuyPacket;

	/// <summary>
	/// The first call constructs the packet, and every later call returns that same reference,
	/// giving one AcceptChallengePacket per factory. The other packet getters below follow the same
	/// pattern.
	/// </summary>
	public AcceptChallengePacket getAcceptChallengePacket
	{
		get
		{
			if (this.acceptChallengePacket == null)
			{
				this.acceptChallengePacket = new AcceptChallengePacket();
			}
			return this.acceptChallengePacket;
		}
	}

	public AcceptChallengeResultPacket getAcceptChallengeResultPacket
	{
		get
		{
			if (this.acceptChallengeResultPacket == null)
			{
				this.acceptChallengeResultPacket = new AcceptChallengeResultPacket();
			}
			return this.acceptChallengeResultPacket;
		}
	}

	public ChallengeListDetailPacket getChallengeListDetailPacket
	{
		get
		{
			if (this.challengeListDetailPacket == null)
			{
				this.challengeListDetailPacket = new ChallengeListDetailPacket();
			}
			return this.challengeListDetailPacket;
		}
	}

	public ChallengeListPacket getChallengeListPacket
	{
		get
		{
			if (this.challengeListPacket == null)
			{
				this.challengeListPacket = new ChallengeListPacket();
			}
			return this.challengeListPacket;
		}
	}

	public ChallengeRecommendFriendPacket getChallengeRecommendFriendPacket
	{
		get
		{
			if (this.challengeRecommendFriendPacket == null)
			{
				this.challengeRecommendFriendPacket = new ChallengeRecommendFriendPacket();
			}
			return this.challengeRecommendFriendPacket;
		}
	}

	public ChallengeResultPacket getChallengeResultPacket
	{
		get
		{
			if (this.challengeResultPacket == null)
			{
				this.challengeResultPacket = new ChallengeResultPacket();
			}
			return this.challengeResultPacket;
		}
	}

	public LucciStartItemBuyPacket getLucciStartItemBuyPacket
	{
		get
		{
			if (this.luccistartItemBuyPacket == null)
			{
				this.luccistartItemBuyPacket = new LucciStartItemBuyPacket();
			}
			return this.luccistartItemBuyPacket;
		}
	}

	public SpeedChampionFriendRnakingPacket getSpeedChampionFriendRnakingPacket
	{
		get
		{
			if (this.speedChampionFriendRnakingPacket == null)
			{
				this.speedChampionFriendRnakingPacket = new SpeedChampionFriendRnakingPacket();
			}
			return this.speedChampionFriendRnakingPacket;
		}
	}

	public SpeedChampionGameResultPacket getSpeedChampionGameResultPacket
	{
		get
		{
			if (this.speedChampionGameResultPacket == null)
			{
				this.speedChampionGameResultPacket = new SpeedChampionGameResultPacket();
			}
			return this.speedChampionGameResultPacket;
		}
	}

	public SpeedChampionRankingPacket getSpeedChampionRankingPacket
	{
		get
		{
			if (this.speedChampionRankingPacket == null)
			{
				this.speedChampionRankingPacket = new SpeedChampionRankingPacket();
			}
			return this.speedChampionRankingPacket;
		}
	}

	public VerifyChallengePacket getVerifyChallengePacket
	{
		get
		{
			if (this.verifyChallengePacket == null)
			{
				this.verifyChallengePacket = new VerifyChallengePacket();
			}
			return this.verifyChallengePacket;
		}
	}

	/// <summary>
	/// Creates the factory on the first read and stores it in instance. A factory built directly
	/// with new is not stored here and shares no packets with Instance.
	/// </summary>
	public static ProtocolContextFactory Instance
	{
		get
		{
			if (ProtocolContextFactory.instance == null)
			{
				ProtocolContextFactory.instance = new ProtocolContextFactory();
			}
			return ProtocolContextFactory.instance;
		}
	}

	/// <summary>
	/// Does no setup, because the getters create all packets on demand.
	/// </summary>
	public ProtocolContextFactory()
	{
	}
}
