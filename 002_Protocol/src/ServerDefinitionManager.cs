/*
 * Holds a static serverXml string and one shared instance, which Instance creates on first access.
 */
using UnityEngine;

public class ServerDefinitionManager
{
    public static string serverXml;

    public static ServerDefinitionManager instance_;

    public ServerDefinitionManager()
    {
    }

    public void InitServerXml()
    {
    }

    public static ServerDefinitionManager Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new ServerDefinitionManager();
            }

            return instance_;
        }
    }
}
