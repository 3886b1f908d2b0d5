/*
 * Unity component that parses the server list XML once. Start loads the saved ServerID and the
 * text of InitScene.statusFile, then raises isReadIn. The next Update walks every Server element
 * with TinyXmlReader and clears the flag, so later frames do nothing. Each Server element's child
 * values overwrite the same string fields, so afterwards those fields hold the last server's
 * values and L holds the number of Server elements seen.
 */
using UnityEngine;

public class ServerChangeScene : MonoBehaviour
{
    public int count;
    public GameObject oneServer;
    public GameObject pointL;
    public GameObject pointR;
    public GameObject nearLogin;

    private int L;
    private int R;
    private int i;

    private string _sXml;
    private int serverCount;
    private bool isReadIn;
    private bool isLeft = true;

    private string _type = "0";
    private string _id = "0";
    private string _name = "0";
    private string _ip = "0";
    private string _port = "0";
    private string Id = "-1";

    // Use this for initialization
    private void Start()
    {
        // Falls back to "-1" when no ServerID is saved; Update checks for that value.
        Id = PlayerPrefs.GetString("ServerID", Id);

        isReadIn = false;

        _sXml = InitScene.statusFile.text;
        isReadIn = true;
    }

    // Update is called once per frame
    private void Update()
    {
        if (isReadIn)
        {
            TinyXmlReader xmlReader = new TinyXmlReader(_sXml);

            while (xmlReader.Read())
            {
                if (xmlReader.tagName == "Server" && xmlReader.isOpeningTag)
                {
                    while (xmlReader.Read("Server"))
                    {
                        if (xmlReader.isOpeningTag)
                        {
                            if (xmlReader.tagName == "Type")
                            {
                                // An empty tag body is stored as "MissingText" rather than an
                                // empty string, and the same rule applies to each field below.
                                _type = xmlReader.content != string.Empty ? xmlReader.content : "MissingText";
                            }
                            else if (xmlReader.tagName == "Id")
                            {
                                _id = xmlReader.content != string.Empty ? xmlReader.content : "MissingText";
                            }
                            else if (xmlReader.tagName == "Name")
                            {
                                _name = xmlReader.content != string.Empty ? xmlReader.content : "MissingText";
                            }
                            else if (xmlReader.tagName == "Ip")
                            {
                                _ip = xmlReader.content != string.Empty ? xmlReader.content : "MissingText";
                            }
                            else if (xmlReader.tagName == "Port")
                            {
                                _port = xmlReader.content != string.Empty ? xmlReader.content : "MissingText";
                            }
                        }
                    }

                    L++;

                    // i moves from 0 to 1 at most once, on the first Server element, and only when
                    // no ServerID was saved.
                    if (i == 0 && Id == "-1")
                    {
                        i++;
                    }
                }
            }

            isReadIn = false;
        }
    }
}
