/// <summary>
/// What a money-shop card costs, from the offer's money_type: real money, diamonds or money.
/// </summary>
public enum COST_TYPE
{
	RMB = 0,
	DIAMOND,
	MONEY
};
