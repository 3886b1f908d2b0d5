/*
 * A lazily created shared holder for a user id, an emo type and a warning count. ResetData clears
 * all three, using -1 for no type.
 */
using UnityEngine;

public class emoData
{
    public static emoData instance_;

    public string UserId;
    public short EmoType;
    public byte WarningCnt;

    public emoData()
    {

    }

    public void ResetData()
    {
        UserId = null;
        EmoType = -1;
        WarningCnt = 0;
    }

    public static emoData Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new emoData();

            }

            return instance_;
        }
    }
}
