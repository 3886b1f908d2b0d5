/*
 * Holds one item instance's data: identity, level and progression values, physics tuning defaults,
 * three skill ids, and five stat values that power adds together. ToString writes every field out
 * as a single tagged line.
 */
using UnityEngine;

public class RushItemInfo {
    public long iUniqueId;
    public int iItemId;
    /// <summary>
    /// Level starts at 1 for the parameterless constructor, which leaves every other field at its
    /// initializer.
    /// </summary>
    public int iItemLvl = 1;
    public int iItemExp;
    public int iItemStarLevel;
    public int iItemPowerLevel;
    public int iItemControlLevel;
    public long iLife;
    public long iCreateDate;
    public long iRemainTime;       //time to delete
    public bool isActive = false;
    public int iItemNum;
    public int iAttackPoint = 0;
    public int iDefencePoint = 0;
    public int iSpeedPoint = 0;
    /// <summary>
    /// These float physics defaults are kept separately from the int stat fields below.
    /// BoostChangeForce is a different field from boostChangeForce.
    /// </summary>
    public float forwardAccel = 2000;
    public float mass = 100;
    public float airFriction = 3;
    public float BoostChangeForce = 2.5f;
    public float dragFactor = 0.74f;

    public int iSkill1;
    public int iSkill2;
    public int iSkill3;

    public bool bNew;

    /// <cn>
    /// 新增属性（速度，加速度，防御，灵活，喷射速度）
    /// </cn>
    /// <en>
    /// new properties (speed,acceleration,defense,flexibility,boostChangeForce)
    /// </en>

    public int maxSpeed;
    public int acceleration;
    public int boostChangeForce;
    public int defense;
    public int flexibility;

    public RushItemInfo() {
    }

    /// <summary>
    /// This sets only the id, item id, level and count. All other fields keep their initial values.
    /// </summary>
    public RushItemInfo(long uid, int id, int lv,int num)
    {
        iUniqueId = uid;
        iItemId = id;
        iItemLvl = lv;
        iItemNum = num;
    }


    /// <summary>
    /// The output starts with "&lt;v1&gt;&lt;", then gives each field name followed directly by its
    /// value and a tab, and ends with "&lt;/&gt;". For example, it begins
    /// "&lt;v1&gt;&lt;iUniqueId5\tiItemId3\t".
    /// </summary>
    public override string ToString()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append("<v1><");

        sb.Append("iUniqueId"); sb.Append(iUniqueId+"\t"); sb.Append("iItemId"); sb.Append(iItemId + "\t"); sb.Append("iItemLvl"); sb.Append(iItemLvl + "\t"); sb.Append("iItemExp"); sb.Append(iItemExp + "\t"); sb.Append("iItemStarLevel"); sb.Append(iItemStarLevel + "\t"); sb.Append("iItemPowerLevel"); sb.Append(iItemPowerLevel + "\t"); sb.Append("iItemControlLevel"); sb.Append(iItemControlLevel + "\t"); sb.Append("iLife"); sb.Append(iLife + "\t"); sb.Append("iCreateDate"); sb.Append(iCreateDate + "\t"); sb.Append("iRemainTime"); sb.Append(iRemainTime + "\t"); sb.Append("isActive"); sb.Append(isActive + "\t"); sb.Append("iItemNum"); sb.Append(iItemNum + "\t"); sb.Append("iAttackPoint"); sb.Append(iAttackPoint + "\t"); sb.Append("iDefencePoint"); sb.Append(iDefencePoint + "\t"); sb.Append("iSpeedPoint"); sb.Append(iSpeedPoint + "\t"); sb.Append("forwardAccel"); sb.Append(forwardAccel + "\t"); sb.Append("mass"); sb.Append(mass + "\t"); sb.Append("airFriction"); sb.Append(airFriction + "\t"); sb.Append("BoostChangeForce"); sb.Append(BoostChangeForce + "\t"); sb.Append("dragFactor"); sb.Append(dragFactor+"\t");
        sb.Append("iSkill1"); sb.Append(iSkill1 + "\t"); sb.Append("iSkill2"); sb.Append(iSkill2 + "\t"); sb.Append("iSkill3"); sb.Append(iSkill3 + "\t"); sb.Append("bNew"); sb.Append(bNew + "\t");
        sb.Append("maxSpeed");sb.Append(maxSpeed+"\t");sb.Append("acceleration");sb.Append(acceleration+"\t");sb.Append("boostChangeForce");sb.Append(boostChangeForce+"\t");
        sb.Append("defense");sb.Append(defense+"\t");sb.Append("flexibility");sb.Append(flexibility+"\t");
        sb.Append("</>");
        return sb.ToString();
    }

    /// <summary>
    /// Adds the five stat ints. For example, 10+20+5+3+2 gives 40. Very large stats would wrap in
    /// int arithmetic.
    /// </summary>
    public int power {
        get {
            return acceleration + maxSpeed + flexibility + boostChangeForce + defense;
        }
    }
}
