/*
 * Prepares a single-player race. LoadResources fills KartManager.Instance.parameter_ with the game
 * mode, the start positions, the lap count and a KartParameter for the player and for each AI slot
 * below single_player_number. It then queues asset bundle requests for the track and for the body,
 * engine, tire and character of the karts in those slots. GetRandomAI supplies random part and
 * character ids for the AI karts, and the player's own choices fill in when it finds none. The
 * class is reached through the lazily created Instance.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

#pragma warning disable 0618

/// <summary>
/// MultiRoomInfo에서의 처리
/// </summary>
public class singleManager
{
	public static string singleInfo;


	#region Member Fields
	public static singleManager instance_;

    /// <summary>
    /// Returns -1 unless the type has at least two items; Random.Range with int bounds excludes the
    /// upper bound, so with 4 items the index is 0, 1 or 2.
    /// </summary>
    private int GetRandomAI(ITEM_TYPE type)
    {
        int itemID = -1;

        List<Item> itemList = ItemManager.Instance.GetItemsByType(type);
        if (itemList.Count > 1)
        {
            int randomIndex = UnityEngine.Random.Range(0, itemList.Count - 1);
            if (randomIndex >= 0 && randomIndex < itemList.Count)
            {
                itemID = itemList[randomIndex].idx;
            }
        }

        return itemID;

    }//GetRandomAI()
    #endregion

    #region Member Functions


    #region Resource Managements
    /// <summary>
    /// 트랙 및 레이스에 필요한 리소스들을 비동기적으로 로딩합니다
    /// </summary>
    public void LoadResources()
    {
        // Reads track_, driveOption_ and single_player_number from parameter_, so these must be
        // set first; single_player_number must not exceed the length of kart_.
        KartManager.Instance.parameter_.gameMode_ = GameMode.ITEM_MODE;

        // Six karts give the start position list 0, 1, 2, 3, 4, 5.
        KartManager.MAX_KART = 6;

        List<int> startPositions = new List<int>();
        for (int i = 0; i < KartManager.MAX_KART; i++)
        {
            startPositions.Add(i);
        }
        KartManager.Instance.parameter_.startPositions_ = startPositions;

        if (KartManager.Instance.parameter_.driveOption_ == DriveOption.RECORD_AI)
        {
            // With single_player_number at 0, both slot loops below skip every slot.
            KartManager.Instance.parameter_.single_player_number = 0;
        }

        for (int i = 0; i < KartManager.Instance.parameter_.kart_.Length; ++i)
        {
            // Clearing every slot first leaves unused slots null, and the resource loop skips
            // those.
            KartManager.Instance.parameter_.kart_[i] = null;
        }

        string nickname = KartOptions.Instance.DefaultUserName.Replace("=", "..");
        byte colorCode = (byte)KartDefinitionManager.Instance.getKartDefinition(KartOptions.Instance.KartBodyItemId).Shadow;

        KartOptions.Instance.ReloadEquipment();

        KartManager.Instance.parameter_.kart_[KartManager.PLAYER_KART_IDX] = new KartParameter(
            KartOptions.Instance.KartBodyItemId,
            KartOptions.Instance.KartTireItemId,
            KartOptions.Instance.KartEngineItemId,
            colorCode,
            KartOptions.Instance.CharacterItemId,
            nickname,
            PlayerType.PLAYER,
            string.Empty,
            (byte)KartOptions.Instance.ItemHand,
            (byte)KartOptions.Instance.ItemHead,
            (byte)KartOptions.Instance.ItemFace,
            (byte)KartOptions.Instance.ItemKart);

        // 디렉토리 체크
        KartManager.Instance.CheckDirectory();

        TrackDefinition def = TrackDefinitionManager.Instance.getTrackDefinition(KartManager.Instance.parameter_.track_);

        string resourcePath = def.Asset;
        // Only the part before the first underscore is requested here, so an asset named track_a
        // becomes track; the full name is queued again below.
        int pos = resourcePath.IndexOf("_");
        if (pos >= 0)
        {
            resourcePath = resourcePath.Substring(0, pos);
        }

        ResourceLoader.Instance.RequestAssetBundle(resourcePath, true);

        string maxlap = string.Format("{0}", def.Maxlap);

        if (KartManager.Instance.parameter_.driveOption_ == DriveOption.RECORD_AI)
        {
            // A recorded AI run lasts one lap; otherwise the track's Maxlap is used.
            KartManager.Instance.parameter_.maxLap_ = 1;
        }
        else
        {
            KartManager.Instance.parameter_.maxLap_ = int.Parse(maxlap);
        }
        KartManager.Instance.parameter_.random = UnityEngine.Random.Range(0, 1000);
        // random is 0 to 999, so a Maxlap of 3 with a random of 412 gives a newmaxLap_ of 415.
        KartManager.Instance.parameter_.newmaxLap_ = KartManager.Instance.parameter_.maxLap_ + KartManager.Instance.parameter_.random;

        byte track = (byte)KartManager.Instance.parameter_.track_;
        GameMode gameMode = KartManager.Instance.parameter_.gameMode_;

        List<int> startPlayers = new List<int>();
        int aiCount = 0;
        for (int i = 0; i < KartManager.Instance.parameter_.single_player_number; ++i)
        {
            // The player's slot keeps its own parameters; aiCount counts only AIs, so the names
            // run AI 1, AI 2 and so on without a gap.
            if (i == KartManager.PLAYER_KART_IDX)
            {
                continue;
            }

            // Each part falls back to the player's own id when GetRandomAI finds fewer than two
            // items.
            int body_ = GetRandomAI(ITEM_TYPE.BODY);
            if (body_ == -1)
            {
                body_ = KartOptions.Instance.KartBodyItemId;
            }

            int tire_ = GetRandomAI(ITEM_TYPE.TIRE);
            if (tire_ == -1)
            {
                tire_ = KartOptions.Instance.KartTireItemId;
            }

            int engine_ = GetRandomAI(ITEM_TYPE.ENGINE);
            if (engine_ == -1)
            {
                engine_ = KartOptions.Instance.KartEngineItemId;
            }

            int character_ = -1;
            // Range(0, 2) yields 0 or 1, which picks a boy or a girl character with equal odds.
            switch (UnityEngine.Random.Range(0, 2))
            {
                case 0:
                    character_ = GetRandomAI(ITEM_TYPE.BOY);

                    break;
                case 1:
                    character_ = GetRandomAI(ITEM_TYPE.GIRL);

                    break;
            }

            if (character_ == -1)
            {
                character_ = KartOptions.Instance.CharacterItemId;
            }

            ++aiCount;
            string nickname_ = "AI " + aiCount;

            // AI karts get colour code 0 and zero for the last four arguments, where the player
            // passes its hand, head, face and kart items.
            colorCode = 0;
            KartManager.Instance.parameter_.kart_[i] = new KartParameter(body_, tire_, engine_, colorCode, character_,
                                                                                            nickname_, PlayerType.AI, string.Empty, 0, 0, 0, 0);
        }

        // The full track asset name leads the list; each kart's models and character assets are
        // appended after it.
        List<string> resourceList = new List<string>()
        {
            def.Asset
        };

        for (int i = 0; i < KartManager.Instance.parameter_.single_player_number; ++i)
        {
            KartParameter playerKartIdx = KartManager.Instance.parameter_.kart_[i];
            if (playerKartIdx != null)
            {
                Item item_body = ItemManager.Instance.GetItemById(playerKartIdx.body_);
                Item item_engine = ItemManager.Instance.GetItemById(playerKartIdx.engine_);
                Item item_tire = ItemManager.Instance.GetItemById(playerKartIdx.tire_);

                resourceList.Add(item_body.model);
                resourceList.Add(item_engine.model);
                resourceList.Add(item_tire.model);

                ItemManager.Instance.GetCharacterAssetList(playerKartIdx.character_, ref resourceList);
            }
        }

        foreach (string path in resourceList)
        {
            // Each collected path is requested in list order, with the same true flag as the
            // trimmed track name.
            ResourceLoader.Instance.RequestAssetBundle(path, true);
        }

        if (Debug.isDebugBuild)
        {
            string debugFileList = string.Empty;
            foreach (string path in resourceList)
            {
                debugFileList += path + "\n";
            }
        }
    }
    #endregion //#region Resource Management
    #endregion

    /// <summary>
    /// Created on first access and kept in the public static instance_.
    /// </summary>
    public static singleManager Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new singleManager();
            }
            return instance_;
        }
    }
}
