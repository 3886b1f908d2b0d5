/*
 * Fills one player slot of a room view from a RoomPlayerInfo, switching between an info panel and
 * a waiting panel depending on whether a player is given.
 */
using UnityEngine;

public class RoomPlayerInfoController : MonoBehaviour
{
    //prefab need to set
    public UITexture m_TexturePortrait = null;
    public UISprite m_SpriteCarIcon = null;
    public UILabel m_LabelName = null;
    public UILabel m_LabelRecord = null;
    public UILabel m_LabelHost = null;
    public UISprite m_SpriteSelf = null;
    public GameObject m_InfoParent = null;
    public GameObject m_WaitParent = null;


    public class RoomPlayerInfo
    {
        public Texture portrait;
        public string name;
        public string record;
        public int carId;
        public bool isHost;
        public bool isSelf;
    }

    public void SetPlayerInfo( RoomPlayerInfo info )
    {
        // A null info marks the slot as empty: only the waiting panel is shown, and the labels and
        // textures keep their previous values.
        if (info != null)
        {
            m_InfoParent.SetActive(true);
            m_WaitParent.SetActive(false);

            m_TexturePortrait.mainTexture = info.portrait;
            m_LabelName.text = info.name;
            m_LabelRecord.text = info.record;
            // The host label and self marker are hidden by disabling the component rather than
            // deactivating its GameObject.
            m_LabelHost.enabled = info.isHost;
            m_SpriteSelf.enabled = info.isSelf;

            AtlasManager.Instance.SetSprite(ref m_SpriteCarIcon, info.carId);
        }
        else
        {
            m_WaitParent.SetActive(true);
            m_InfoParent.SetActive(false);
        }
    }

    void Show()
    {
        gameObject.SetActive(true);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
