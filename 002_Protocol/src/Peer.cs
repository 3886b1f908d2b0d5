/*
 * Stores a peer's id, name, ready flag (false at first) and PlayerPacket.
 */
using Common;

public class Peer
{
    public Peer(string id, string name)
    {
        this.id_ = id;
        this.name_ = name;
    }

    public string id_ = null;
    public string name_ = null;
    public bool ready_ = false;

    public PlayerPacket packet_;
}
