/*
 * Lazily created singleton that loads item icon textures from Resources/ItemIcon/icon<id> and
 * caches them by item id.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemIconManager : MonoBehaviour
{
    private static ItemIconManager instance;
    public static ItemIconManager Instance
    {
        get
        {
            // Builds its own GameObject on first access, so no scene setup is needed.
            if (instance == null)
            {
                GameObject go = new GameObject("ItemIconManager");
                instance = go.AddComponent<ItemIconManager>();
            }
            return instance;
        }
    }
    void OnDestroy()
    {
        instance = null;
        // Clearing instance lets the next Instance access build a fresh object.
        iconDic.Clear();
    }

    private Dictionary<int, Texture2D> iconDic = new Dictionary<int, Texture2D>();

    void Start()
    {
        
    }
    public Texture2D GetIconTexture(GameItem item)
    {
        int key = (int)item;
        if (iconDic.ContainsKey(key))
        {
            return iconDic[key];
        }
        Texture2D tex = Resources.Load("ItemIcon/icon" + key, typeof(Texture2D)) as Texture2D;
        if (tex == null)
        {
           
        }
        // Null results are cached too, so a missing icon is not loaded again.
        iconDic.Add(key, tex);
        return tex;
    }

   
}
