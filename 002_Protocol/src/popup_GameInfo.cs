/*
 * A game-info popup. The random-select button sends a delete-oil request, and while enabled the
 * component listens for start-game and room-start events. Both handlers act only when the stored
 * delete-oil packet result is 0. on_startgame sets up a single-player item-mode race on the
 * selected track if that track is opened, then loads a stage scene. RoomGameStart stops objects
 * tagged Multi and posts a scene-change message. RefreshPlayerInfos pushes player entries into the
 * info objects that InitPlayerInfoObjs creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class popup_GameInfo : MonoBehaviour
{
    public UIImageButton selectrandombutton;
    public GameObject m_PlayerInfoObj = null;
    /// <summary>
    /// Info objects in slot order. RefreshPlayerInfos walks this list rather than the incoming one.
    /// </summary>
    private List<GameObject> m_PlayerInfoObjLst = new List<GameObject>();
    UIButtonMessage uimsg;
   

    void Awake()
    {
   }

    void InitPlayerInfoObjs()
    {
        // The template itself becomes slot 0 and three clones follow, giving four objects that all
        // share the template's parent.
        for (int i = 0; i < 4; i++)
        {
            GameObject infoObj = m_PlayerInfoObj;
            if (i != 0)
            {
                infoObj = Instantiate(m_PlayerInfoObj) as GameObject;
            }

            infoObj.name = "playerbutton" + i;
            infoObj.transform.parent = m_PlayerInfoObj.transform.parent;

            // Scale is reset to one because assigning transform.parent keeps the clone's world
            // scale.
            infoObj.transform.localScale = Vector3.one;

            m_PlayerInfoObjLst.Add(infoObj);
      
        }

        // The grid is repositioned once, after all four slots exist.
        m_PlayerInfoObj.transform.parent.GetComponent<UIGrid>().Reposition();
  
    }


    /// <summary>
    /// The reply is not read here. The start handlers check getDeleteOilPacket.Result when their
    /// events fire.
    /// </summary>
    private void on_deleteoil(GameObject o)
    {
      KartPacketRequest.RushDeleteOilRequest();
    }

    private void on_startgame()
    {
        // Only result 0 starts a game. Other results do nothing here.
        if (RushPacketFactory.Inst.getDeleteOilPacket.Result == 0)
        {

            // The selected game index maps to an asset name, and that name maps to the asset id
            // used both for the unlock check and as the chosen track.
            string assetName = MissionAssetDefinitionManager.Instance.GetXmlData("Asset", KartOptions.Instance.selectgameindex);
            int assetId = MissionAssetDefinitionManager.Instance.GetAssetIdByAssetName(assetName);

            if (Statistics.Instance.IsTrackOpened(assetId))
            {
                KartManager.Instance.parameter_.gameType_ = GameType.SINGLE;
                KartManager.Instance.parameter_.gameMode_ = GameMode.ITEM_MODE;
                KartOptions.Instance.SelectItemTrack = assetId;

                Application.LoadLevel(KartDefine.STAGE_SCNE_NAME[4]);
            }
        }
        else if (RushPacketFactory.Inst.getDeleteOilPacket.Result == 2003)
        {
        }
    }

    void OnDestroy()
    {
    }

    void OnDisable()
    {
        // Handlers are removed on disable and added back on enable, so only an active popup
        // reacts. Removing a new delegate for the same method detaches the one added earlier.
        Core.EventSystem.StartGameEvent -= new Core.EventSystem.StartGameHandle(on_startgame);
        Core.EventSystem.RoomStartGameEvent -= new Core.EventSystem.RoomStartGameHandle(RoomGameStart);
    }

    void OnEnable()
    {
        Core.EventSystem.StartGameEvent += new Core.EventSystem.StartGameHandle(on_startgame);
        Core.EventSystem.RoomStartGameEvent += new Core.EventSystem.RoomStartGameHandle(RoomGameStart); 
    }

    public void RefreshPlayerInfos(ref List<RoomPlayerInfoController.RoomPlayerInfo> infoLst)
    {
        // Slots beyond infoLst receive null. For example, four slots and three entries leave slot
        // 3 given null.
        for (int i = 0; i < m_PlayerInfoObjLst.Count; ++i)
        {
            if (i < infoLst.Count)
            {
                m_PlayerInfoObjLst[i].GetComponent<RoomPlayerInfoController>().SetPlayerInfo(infoLst[i]);
            }
            else
            {
                m_PlayerInfoObjLst[i].GetComponent<RoomPlayerInfoController>().SetPlayerInfo(null);
            }
        }
    }

    private void RoomGameStart()
    {
        if (RushPacketFactory.Inst.getDeleteOilPacket.Result == 0)
        {
            // Sends ButtonStop to each object tagged Multi. Objects without that method are
            // skipped silently.
            GameObject[] obj = GameObject.FindGameObjectsWithTag("Multi");
            foreach (GameObject o in obj)
            {
                o.SendMessage("ButtonStop", SendMessageOptions.DontRequireReceiver);
            }

            //大厅切换场景消息
            MonoBehaviourMessage2Param<int, int> message =
                      (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHCLIENT_MESSAGE);
            message.Initialize(0, 24);
            MonoBehaviourExCenter.Instance.SendMessage(0, 1024, message);
            
        }
    }

    // Use this for initialization
    void Start()
    {
        // Clicking the random-select button calls on_deleteoil.
        UIEventListener.Get(selectrandombutton.gameObject).onClick = on_deleteoil;

        
        List<RoomPlayerInfoController.RoomPlayerInfo> infoLst = new List<RoomPlayerInfoController.RoomPlayerInfo>();
        {
          infoLst.Add(new RoomPlayerInfoController.RoomPlayerInfo
            {  name = "myselr", 
               carId = GarageManager.Instance.GetItemIdByUid( KartOptions.Instance.KartBody), 
                isSelf = true, 
                isHost = true, 
                record = "all win" 
            });

          for (int i = 0; i < 2; ++i )
          {
              infoLst.Add(new RoomPlayerInfoController.RoomPlayerInfo
              {
                  name = i.ToString(),
                  carId = GarageManager.Instance.GetItemIdByUid(KartOptions.Instance.KartBody),
                  record = "2 win"
              });
          }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
