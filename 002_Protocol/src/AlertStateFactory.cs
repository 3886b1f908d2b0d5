/// <summary>
/// Lazily creates and hands out one shared AlertStateFactory through Instance; the private
/// constructor stops other instances being made.
/// </summary>
public class AlertStateFactory
{
    #region SIGLETON
    private static AlertStateFactory inst_;
    AlertState[] alertStates_ = new AlertState[5];
    private AlertStateFactory() { }
    public static AlertStateFactory Instance
    {
        get
        {
            if (inst_ == null)
            {
                inst_ = new AlertStateFactory();
            }

            return inst_;
        }
    }
    #endregion
}
