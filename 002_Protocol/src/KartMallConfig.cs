/*
 * Caches shop configuration rows split into common, VIP and ticket lists, plus gift package rows,
 * the player's purchase counts per mall index and the set of goods currently on display. Filtering
 * of common and VIP items joins all three: an item shows only if it is in allShowGoods and its
 * recorded buy count is below its limit. SortMall orders each list by serial id, and ReorderList
 * then moves affordable ticket items ahead, so running SortMall afterwards would undo that split.
 * Destoryme discards the singleton and all its data.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class KartMallConfig
{

    public enum MALL_TYPE
    {
        EMT_COMMON = 1,
        EMT_VIP = 2,
        /// <summary>
        /// Takes the value 3 implicitly.
        /// </summary>
        EMT_TICKET
    };

    private static KartMallConfig instance;
    private List<t_conf_mall> cshopmalls = new List<t_conf_mall>();//普通商城
    private List<t_conf_mall> vshopmalls = new List<t_conf_mall>();//VIP商城
    private List<t_conf_mall> tshopmalls = new List<t_conf_mall>();//票商城
    private List<t_conf_mall_package> tshopmallpackages = new List<t_conf_mall_package>();//礼包
    private Dictionary<int, UserMall> mallInfoDic = new Dictionary<int, UserMall>();//用户在Mall中的购买情况
    private List<GoodsInfo> allShowGoods = new List<GoodsInfo>();//所有显示的商品项目
	
	private KartMallConfig()
	{
	}

	public void addAllGoodsList(List<GoodsInfo> allGs)
	{
		this.allShowGoods.Clear();
		this.allShowGoods.AddRange(allGs);
	}
	
	public static KartMallConfig Instance 
    {
		get
		{
			if(instance == null)
			{
				instance = new KartMallConfig();
			}
			return instance;
		}
	}

    public  void addKartShop(t_conf_mall mall)
    {
        // Any mall type other than 1 or 2 falls into the ticket list.
        if (mall.GetMall_type() == 1)
        {
            this.cshopmalls.Add(mall);
        }
        else if (mall.GetMall_type() == 2)
        {
            this.vshopmalls.Add(mall);
        }
        else
        {
            this.tshopmalls.Add(mall);
        }
    }

    public void addKartshopPackage(t_conf_mall_package package)
    {
        this.tshopmallpackages.Add(package);
    }

    public void addMallInfo(int key, UserMall info)
    {
        if (this.mallInfoDic.ContainsKey(key))
        {
            this.mallInfoDic[key] = info;
        }
        else
        {
            this.mallInfoDic.Add(key, info);
        }
    }

    public bool canBuyToShow(t_conf_mall minfo)
    {
        int idx = minfo.GetIdx();
        bool has = false;
        foreach (var onegoods in this.allShowGoods)
        {
            if (onegoods.GetIdx() == minfo.GetIdx())
                has = true;
        }
        if (!has) //如果cdn给的活动物品里面没有这个物品，那么不处理
            return has;
        // Example: a limit of 3 with 3 recorded purchases hides the item, while no record at all
        // leaves it shown.
        if (this.mallInfoDic.ContainsKey(idx) && this.mallInfoDic[idx].GetBuyCount() >= minfo.GetLimit_count())
            return false;
        return true;
    }

    public void clearKartMail()
    {
        // Only the configuration lists are emptied; purchase records and the display list are
        // kept.
        this.cshopmalls.Clear();
        this.vshopmalls.Clear();
        this.tshopmalls.Clear();
        this.tshopmallpackages.Clear();
    }

    public static int CompareFunc(t_conf_mall a, t_conf_mall b)
    {
        // Sorts ascending by serial id; equal ids give 0, so List.Sort may reorder them.
        return a.GetSerial_id() - b.GetSerial_id();
    }

    static public void Destoryme()
    {
        instance = null;
    }

    public t_conf_mall GetMallById(int mallIdx) //返回的mall项
    {
        // Copies all three lists into a fresh one and searches common, then VIP, then ticket, so a
        // common entry wins when an index repeats.
        List<t_conf_mall> shopmalls = new List<t_conf_mall>();
        shopmalls.AddRange(this.cshopmalls.ToArray());
        shopmalls.AddRange(this.vshopmalls.ToArray());
        shopmalls.AddRange(this.tshopmalls.ToArray());
        for (int i = 0; i < shopmalls.Count; i++)
        {
            if (shopmalls[i].GetIdx() == mallIdx)
                return shopmalls[i];
        }
        return null;
    }

    public t_conf_mall GetMallById(int mallIdx,MALL_TYPE mType)//返回mall项与GetMallById相比,多了商城类型参数
    {
        List<t_conf_mall> shopmalls = null;
        if (mType == MALL_TYPE.EMT_COMMON)
        {
            shopmalls = this.cshopmalls;
        }
        else if (mType == MALL_TYPE.EMT_VIP)
        {
            shopmalls = this.vshopmalls;
        }
        else
        {
            // Any type other than common or VIP searches the ticket list.
            shopmalls = this.tshopmalls;
        }
        for (int i = 0; i < shopmalls.Count; i++)
        {
            if (shopmalls[i].GetIdx() == mallIdx)
                return shopmalls[i];
        }
        return null;
    }

    public List<t_conf_mall_package> GetMallPackage(int packageId) //返回礼包
    {
        // May return several rows for one package id, or an empty list, but never null.
        List<t_conf_mall_package> packages = new List<t_conf_mall_package>();
        for (int i = 0; i < this.tshopmallpackages.Count; i++)
        {
            if (this.tshopmallpackages[i].GetPackage_idx() == packageId)
                packages.Add(this.tshopmallpackages[i]);
        }
        return packages;
    }


    public List<t_conf_mall> GetMallsByType(MALL_TYPE mType)
    {
        List<t_conf_mall> pmalls = new List<t_conf_mall>();
		if (mType == MALL_TYPE.EMT_COMMON)
		{
            foreach (var mm in this.cshopmalls)
            {
                if (this.canBuyToShow(mm))
                    pmalls.Add(mm);
            }
            return pmalls;
		}
		else if (mType == MALL_TYPE.EMT_VIP)
		{
            foreach (var mm in this.vshopmalls)
            {
                if (this.canBuyToShow(mm))
                    pmalls.Add(mm);
            }
            return pmalls;
		}
		else
		{
			// Ticket items skip the canBuyToShow filter, and the caller receives the internal list
			// itself, so changes to it alter the cache.
			return this.tshopmalls;
		}
	}

    public void mallcontbuy(int idx)
    {
        // Marks the item as bought 1000 times, which hides it from common and VIP listings
        // whenever its limit is 1000 or less.
        this.addMallInfo(idx, new UserMall().SetBuyCount(1000));
    }

    public void ReorderList()
    {
        List<t_conf_mall> aList = new List<t_conf_mall>();
        List<t_conf_mall> bList = new List<t_conf_mall>();

        foreach (var malls in this.tshopmalls)
        {
            // Example: with 50 tickets, prices 30, 80, 50 become 30, 50, 80, because the partition
            // keeps each group's existing order.
            if (KartOptions.Instance.ExChangeTicket < malls.GetPrice_num())
            {
                bList.Add(malls);
            }
            else
            {
                aList.Add(malls);
            }
        }

        this.tshopmalls.Clear();

        this.tshopmalls.AddRange(aList);
        this.tshopmalls.AddRange(bList);
    }

    public void SortMall()
    {
		this.cshopmalls.Sort(CompareFunc);
        this.vshopmalls.Sort(CompareFunc);
        this.tshopmalls.Sort(CompareFunc);
    }
}
