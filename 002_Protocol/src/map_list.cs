/*
 * Drives one entry in the PVE chapter list. init fills the label and background from the static
 * tables and disables the collider when no chapter data is given. Clicking an unselected, unlocked
 * entry first raises an event that makes every enabled entry hide its highlight, then announces
 * this chapter's data and shows its own highlight. Entries listen for that hide event only while
 * enabled, so disabled entries keep whatever highlight state they had.
 */
using Core;
using UnityEngine;

public class map_list : MonoBehaviour
{
    /// <summary>
    /// Both tables have ten entries and init indexes them directly, so only chapter indices 0 to 9
    /// are valid.
    /// </summary>
    public static string[] CHAPTERS = { "第一章", "第二章", "第三章", "第四章", "第五章",
        "第六章","第七章","第八章", "第九章", "第十章" };
    public static string[] CHAPTERS_BG = { "comic01", "comic02", "comic02", "comic02", "comic02",
        "comic02","comic02","comic02", "comic02", "comic02" };
    public UILabel chapter; //章节
    public UISprite selected;
    public UISprite bg; //地图背景
    private pve_map_data data;
    private int index;
    private bool is_selected = false;

    public void hidden_selected()
    {
        selected.gameObject.SetActive(false);
        is_selected = false;
    }

    /// <param name="index">章节序号</param>
    /// <param name="data">章节数据</param>
    public void init(int index, pve_map_data data, PVE_DIFFICULTY difficulty)
    {
        this.index = index;
        this.data = data;
        chapter.text = CHAPTERS[index];
        bg.spriteName = CHAPTERS_BG[index];        
        // Without data the entry cannot be clicked, which keeps refresh_check_point_list from
        // reading data.isunlock on null.
        if(data == null)        
        {
            this.GetComponent<BoxCollider>().enabled = false;
        }
    }

    void OnDisable()
    {
        EventSystem.selectedPVEHidden -=new EventSystem.SelectedPVEHidden(hidden_selected);
    }

    void OnEnable()
    {
        EventSystem.selectedPVEHidden +=new EventSystem.SelectedPVEHidden(hidden_selected);
    }
    //点击事件
    public void refresh_check_point_list(GameObject obj)
    {
        //选中当前节点        
        if (!is_selected && this.data.isunlock)
        {
            // The hide event goes out before this entry shows its highlight, so this entry ends up
            // selected and every other enabled entry ends up cleared.
            EventSystem.RaiseSelectedPVEHidden();
            EventSystem.RaiseSelectPVEMap(this.data);
            selected.gameObject.SetActive(true);
            is_selected = true;
        }
    }
   
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = refresh_check_point_list;

        if (!is_selected)
        {
            selected.gameObject.SetActive(false);
        }
    }
}
