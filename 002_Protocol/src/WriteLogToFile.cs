/// <summary>
/// The packet trace: every packet logs itself here when it is written (SendMessage) or read
/// (ReceiveMessage); the lines go to Log.Logger, which keeps the log file.
/// </summary>
public class WriteLogToFile
{
    private static WriteLogToFile instance;

    public static WriteLogToFile Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new WriteLogToFile();
            }
            return instance;
        }
    }

    public void SendMessage(object packet)
    {
        Log.Logger.Info("S [{0}] {1}", packet.GetType(), packet);
    }

    public void ReceiveMessage(object packet)
    {
        Log.Logger.Info("R [{0}] {1}", packet.GetType(), packet);
    }
}
