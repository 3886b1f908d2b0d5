/// <summary>
/// Bingo board template: an id, sixteen number bytes, one overall reward and ten per-line rewards,
/// all created up front.
/// </summary>
public class BingoTemplate
{
    public int id;
    public byte[] numbers = new byte[16];
    public BingoTemplateItem ovreall_reward = new BingoTemplateItem();
    public BingoTemplateItem[] rewards = new BingoTemplateItem[10];

    public BingoTemplate()
    {
        for (int i = 0; i < rewards.Length; ++i)
        {
            this.rewards[i] = new BingoTemplateItem();
        }
    }
}
