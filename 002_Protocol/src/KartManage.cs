/*
 * Holds kart configuration data. KartDefinition carries base tuning values, their per-level
 * increments and integer stat totals. The KartSystemConfig singleton stores KartSystem entries and
 * the kart level each system level requires. Callers fill the singleton through its add methods
 * before querying it, and lookups return null or -1 when nothing matches. MultipleSkill copies an
 * existing skill and turns its comma-separated item ids into a GameItem list.
 */
using System.Collections.Generic;
using System;
using Random = UnityEngine.Random;
using UnityEngine;

/// <summary>
/// A plain field container with no logic: each Increment field sits directly under the base value
/// it adds to per level.
/// </summary>
public class KartDefinition
{
    public int Id;
    public float Mass;                 //质量权重
    public float MassIncrement;           //质量每级增加的权重

    public float Airfriction;          //空气摩擦力
    public float AirfrictionIncrement;    //空气摩擦力每级增加的摩擦力

    public float Dragfactor;           //行驶拖尾阻力
    public float DragfactorIncrement;     //行驶拖尾阻力每级增加的阻力

    public float Forwardaccelforce;    //加速力度
    public float ForwardaccelforceIncrement;  //加速力度每级增加的力度

    public float Backwardaccelforce;   //倒车时加速力度
    public float Gripbrakeforce;       //非漂移时刹车力度
    public float Slipbrakeforce;       //漂移时刹车力度

    public float Maxsteerangle;        //最大转向角度
    public float Steerconstraint;      //左右转向约束
    public float Frontgripfactor;      //前悬挂弹力
    public float Reargripfactor;       //后悬挂弹力
    public float Drifttriggerfactor;   //开始漂移约束
    public float Drifttriggertime;     //开始漂移加速需要的时间
    public float Driftslipfactor;      //侧滑效果
    public float Driftescapeforce;     //漂移时候的加速度
    public float Cornerdrawfactor;     //拖尾出现条件
    public float Driftmaxgauge;        //最大漂移氮气积累

    public float TwistForce;        //压弯扭力
    public float TwistForceIncrement;  //压弯扭力每级增加的扭力

    public float Defense; //防御能力
    public float DefenseIncrement;   //防御能力每级增加的防御力
    public float BoostChangeForce;       //合成道具时的加速力
    public float BoostChangeForceIncrement; //合成道具时每级增加的加速力
    public int Shadow;       //卡丁车自身遮蔽和影子调整
    public int Star1Count;   //1星时间
    public int Star2Count;   //2星时间
    public int Star3Count;   //3星时间
    public int SystemGroup;  //部件组ID
    public int StarItemIdx;  //起动Icon序号


    public int MaxSpeed;   //综合最大速度
    public int Acceleration;  //加速力值
    public int BoostChangeForceF;   //合成道具时的加速力
    public int DefenseF;  //防御能力
    public int Flexibility;     //灵活性

    public int MaxSpeedFinal;      //最终最大速度
    public int AccelerationFinal;     //最终加速力值
    public int BoostChangeForceFFinal; //最终合成道具时的加速力
    public int DefenseFFinal;     //最终防御能力
    public int FlexibilityFinal;     //最终灵活性
}

public class KartSystemConfig
{
    /// <summary>
    /// Searched linearly by getKartSystem, so duplicate id/type/level entries can be added, but
    /// only the first one added is ever returned.
    /// </summary>
    private List<KartSystem> config = new List<KartSystem>();

    /// <summary>
    /// 开转条件 kart等级:下一等级
    /// </summary>
    private Dictionary<int, int> levelConfig = new Dictionary<int, int>();

    private KartSystemConfig()
    {
    }

    public static KartSystemConfig Instance = new KartSystemConfig();

    public void addKartLevelSystem(int KartLevel, int kartSystemLv)
    {
        // The first kart level registered for a system level wins; later calls with the same
        // kartSystemLv are silently ignored instead of overwriting or throwing.
        if (!levelConfig.ContainsKey(kartSystemLv))
        {
            levelConfig.Add(kartSystemLv, KartLevel);
        }
    }

    public void addKartSystem(KartSystem system)
    {
        config.Add(system);
    }

    public KartSystem getKartSystem(int id, KartSystemType type, int level)
    {
        for (int i = 0; i < config.Count; i++)
        {
            // All three keys must match; the enum type is compared by its int value against
            // system_type.
            if (config[i].id == id && config[i].system_type == (int)type && config[i].level == level)
            {
                return config[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取开转需要的kart等级
    /// </summary>
    public int GetKartSystemLimitlevel(int kartSystemLv)
    {
        if (levelConfig.ContainsKey(kartSystemLv))
        {
            return levelConfig[kartSystemLv];
        }
        // -1 means no requirement was registered for this system level.
        return -1;
    }
}

public class MultipleSkill : Skill
{
    public int MulCount;
    public List<GameItem> itemMulList = new List<GameItem>();

    public MultipleSkill(Skill skill)
    {
        InitSkill(skill);
        // For example, itemIds "3,7" yields GameItem values cast from 3 and 7; int.Parse throws on
        // a blank or non-numeric piece, so an empty string or trailing comma makes construction
        // fail.
        string[] idList = skill.itemIds.Split(',');
        foreach (string item in idList)
        {
            itemMulList.Add((GameItem)(int.Parse(item)));
        }

        MulCount = skill.count;
    }



}
