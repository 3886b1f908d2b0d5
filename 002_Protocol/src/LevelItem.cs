/// <summary>
/// 升级店铺，每一个等级属性
/// </summary>
public class LevelItem
{
    //等级
    public short levelNum;
    //消耗
    public int needDidExp;
    //总经验
    public int needAllExp;
    //手套的图片
    public string gloveImgName;

    public override string ToString()
    {
        // Each value sits on its own line, with a trailing newline and space after the last one;
        // gloveImgName is not included in the text.
        return string.Format("levelNum : {0} \n needDidExp : {1}\n needAllExp : {2}\n ",
            levelNum, needDidExp, needAllExp);
    }
}
