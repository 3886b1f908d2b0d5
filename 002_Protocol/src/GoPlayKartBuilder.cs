/// <summary>
/// Builder override whose Build returns a new GoPlayKart on each call.
/// </summary>
public class GoPlayKartBuilder : GoKartBuilder
{
    public GoPlayKartBuilder()
    {
    }

    public override GoKart Build()
    {
        return new GoPlayKart();
    }
} //class GoPlayKartBuilder
