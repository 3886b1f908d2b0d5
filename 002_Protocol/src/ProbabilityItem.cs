/// <summary>
/// Pairs a GameItem with an integer weight, prob, in one value type.
/// </summary>
public struct ProbabilityItem
{
    public int prob;
    public GameItem item;
}
