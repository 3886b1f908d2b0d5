/*
 * Plain data holder for a kart system entry: table id, system type, level, three item index and
 * count pairs, and a lucci amount.
 */
using System.Text;
using UnityEngine;
using Common;
using Log;

/// <summary>
/// 赛车相关的包
/// </summary>
public class KartSystem
{
    /// <summary>
    /// 车子系统表对应的ID
    /// </summary>
    public int id;
    public byte system_type;
    public int level;
    public int item1_idx;
    public int item1_count;
    public int item2_idx;
    public int item2_count;
    public int item3_idx;
    public int item3_count;
    public int lucci;

    /// <summary>
    /// Fields are joined without separators, so id 5, system_type 0 and level 2 start the text as
    /// "id:5system_type:0level:2".
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("id:" + id);
        builder.Append("system_type:" + system_type);
        builder.Append("level:" + level);
        builder.Append("item1_idx:" + item1_idx);
        builder.Append("item1_count:" + item1_count);
        builder.Append("item2_idx:" + item2_idx);
        builder.Append("item2_count:" + item2_count);
        builder.Append("item3_idx:" + item3_idx);
        builder.Append("item3_count:" + item3_count);
        builder.Append("lucci:" + lucci);

        return builder.ToString();
    }
}
