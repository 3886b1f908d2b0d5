/*
 * Shows one PVE checkpoint button with its name, base icon, remaining play count and star slots.
 * set_data stores the checkpoint first and then calls refresh_star, because refresh_star reads
 * data for the lock state.
 */
using UnityEngine;

public class pve_check_point : MonoBehaviour
{
    public UISprite[] stars;
    public UILabel name;
    public GameObject normal;
    public UILabel playedTimes;//已经玩过的次数
    public check_point data;
    public int id; //当前排序号
    void OnDestroy()
    {
    }
    //刷新星星排列信息
    public void refresh_star(int size)
    {
        //设置有星星的背景
        for (int i = 0; i < size; i++)
        {            
            // The first size slots hide their child named "Sprite" and the rest show it. size must
            // not exceed stars.Length.
            stars[i].transform.FindChild("Sprite").gameObject.SetActive(false);
        }
        //无星星的背景
        for (int i = size; i < stars.Length; i++)
        {
            stars[i].transform.FindChild("Sprite").gameObject.SetActive(true);
        }
        
        //如果当前难度的PVE没有解锁
        if (data.islock)
        {
            //底座变灰            
            normal.GetComponent<UISprite>().spriteName = data.pveIcon + "_grey";
        }
        else
        {
            //底座取消变灰            
            normal.GetComponent<UIWidget>().color = Color.white;
        }        
    }

    //点击pve某章节时，设置昵称，星星总数，和背景资源
    public void set_data(check_point data)
    {
        name.text = data.pveName;
        this.data = data;
        
        //底座图片名
        normal.GetComponent<UISprite>().spriteName = data.pveIcon;

        //设置剩余游戏次数
        int extraPlayTimesAdd = 0;
        // VIP levels above 0 add a bonus to both the remaining count and the total.
        if (KartOptions.Instance.VipLevel > 0)
        {
            extraPlayTimesAdd = KartVipConfig.Instance.GetLevelDetail(KartOptions.Instance.VipLevel).GetPve_sweep_count_add_count();
        }
        // Example: max 5, VIP bonus 2 and used 3 give 4, shown as "4/7". A negative remainder is
        // shown as 0.
        int leftTimes = data.max_played_times + extraPlayTimesAdd - data.used_played_times;
        
        playedTimes.text = (leftTimes > 0 ? leftTimes : 0) + "/" + (data.max_played_times + extraPlayTimesAdd);
        // A max of 0 hides the counter even when a VIP bonus would make the total positive.
        if (data.max_played_times == 0)
        {
            playedTimes.gameObject.SetActive(false);
        }
        else
        {
            playedTimes.gameObject.SetActive(true);
        }

        //刷新星星装备
        refresh_star(data.haved_stars);
    }

    public void setIndex(int i)
    {
        this.id = i;
    }
    void Start()
    {
    }
}
