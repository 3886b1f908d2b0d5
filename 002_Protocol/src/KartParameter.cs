/// <summary>
/// One racer of a race: kart parts, colour, driver, name, who drives it, and the worn accessories;
/// userid_ is set for a room's user, bot for a PVE bot.
/// </summary>
public class KartParameter
{
    public int body_;
    public int tire_;
    public int engine_;
    public byte color_;
    public int character_;
    public string name_;
    public PlayerType type_;
    public string userid_;
    public string aiIds_;
    public byte activeItem_;
    public byte hand_;
    public byte head_;
    public byte face_;
    public byte kart_;
    public DataBot bot;

    public KartParameter(int body, int tire, int engine, byte color, int character, string name, PlayerType type,
                         string aiIds, byte hand, byte head, byte face, byte kart)
    {
        body_ = body;
        tire_ = tire;
        engine_ = engine;
        color_ = color;
        character_ = character;
        name_ = name;
        type_ = type;
        aiIds_ = aiIds;
        userid_ = string.Empty;
        hand_ = hand;
        head_ = head;
        face_ = face;
        kart_ = kart;
    }

    /// <summary>
    /// A racer of a room: the room's user (key and id), the active item in place of the colour.
    /// </summary>
    public KartParameter(string key, int body, int tire, int engine, byte activeItem, int character, string name, PlayerType type,
                         string aiIds, byte hand, byte head, byte face, byte kart, string userid)
        : this(body, tire, engine, 0, character, name, type, aiIds, hand, head, face, kart)
    {
        activeItem_ = activeItem;
        userid_ = userid;
    }
}
