/// <summary>
/// Rank of a kart or driver, as Item.m_Rank holds it: NONE 0, then C, B, A up to S (4), the top
/// rank that cannot be ranked up further.
/// </summary>
public enum KART_RANK
{
	NONE = 0,
	C,
	B,
	A,
	S
};
