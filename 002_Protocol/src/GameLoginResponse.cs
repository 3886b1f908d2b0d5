/*
 * Handles the game login reply, whose body has no fields to read.
 */
using SelriRex;

class GameLoginResponse : AbstrGameResponse
{
    public GameLoginResponse()
        : base((int)ProtocolToClient.GAME_LOGIN_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
    }
}
