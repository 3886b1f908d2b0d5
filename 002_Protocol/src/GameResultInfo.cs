/*
 * Fills a results screen's text labels from one GameEndData record, in three groups: lucci, rush
 * points and experience. Totals are shown as plain numbers, and each gain gets a literal "+"
 * prefix.
 */
using UnityEngine;

public class GameResultInfo : MonoBehaviour
{
    public UILabel total_lucci;
    public UILabel lucci;
    public UILabel skill_lucci_add;
    public UILabel item_lucci_add;
    public UILabel get_lucci_add;
    public UILabel total_rush_point;
    public UILabel rush_point;
    public UILabel con_victory_point_add;
    public UILabel total_exp;
    public UILabel exp;
    public UILabel item_exp_add;

    /// <summary>
    /// Overwrites all eleven labels on every call, so calling it again replaces the shown values
    /// rather than adding to them.
    /// </summary>
    public void rush(GameEndData data)
    {
        this.total_lucci.text = System.Convert.ToString(data.total_lucci);
        this.lucci.text = "+" + System.Convert.ToString(data.lucci);
        this.skill_lucci_add.text = "+" + System.Convert.ToString(data.skill_lucci_add);
        // Shows the amount and its percentage together: item_lucci_add 50 with item_lucci_add_per
        // 10 gives "+50(+10%)".
        this.item_lucci_add.text = System.String.Format("+{0}(+{1}%)", data.item_lucci_add, data.item_lucci_add_per);
        this.get_lucci_add.text = "+" + System.Convert.ToString(data.get_lucci_add);

        // Unlike the other two groups, rush points have no item bonus label, only the base gain
        // and con_victory_point_add.
        this.total_rush_point.text = System.Convert.ToString(data.total_rush_point);
        this.rush_point.text = "+" + System.Convert.ToString(data.rush_point);
        this.con_victory_point_add.text = "+" + System.Convert.ToString(data.con_victory_point_add);

        this.total_exp.text = System.Convert.ToString(data.total_exp);
        this.exp.text = "+" + System.Convert.ToString(data.exp);
        // Uses the same "+{0}(+{1}%)" pattern as the item lucci label.
        this.item_exp_add.text = System.String.Format("+{0}(+{1}%)", data.item_exp_add, data.item_exp_add_per);
    }
}
