/*
 * Drives a rank-up diagram built from car and rank sprites. While the component is enabled,
 * RefreshMap is subscribed to Core.EventSystem.RefreshRankupMap, so the diagram redraws whenever
 * that event fires. Each refresh first greys every car and rank sprite and swaps the car slots to
 * a black-car silhouette. For a main car of rank C, B or A, it then lights up that tier's source
 * car, sub car and rank badges, plus the next tier's slot shown as a question-mark car. The
 * sub-car slot finally shows either the given sub car or an add icon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain data record pairing an item type and a rank byte with Int32 gold and gem amounts and a
/// succeed byte.
/// </summary>
class RankUpConfInfo
{
    public byte itemType;
    public byte rank;
    public Int32 gold;
    public Int32 gem;
    public byte succeed;
}

public class RankUpMap : MonoBehaviour
{
    /// <summary>
    /// Connector lines: RefreshMap turns on m_Line2S for rank A, m_Line2A for rank B and m_Line2B
    /// for rank C, and turns the other two off.
    /// </summary>
    [SerializeField]
    private GameObject m_Line2S;
    [SerializeField]
    private GameObject m_Line2A;
    [SerializeField]
    private GameObject m_Line2B;
    /// <summary>
    /// Template sprites: only their atlas and sprite name are read here, and these are copied onto
    /// slot sprites.
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteQuestionCar;
    [SerializeField]
    private UISprite m_SpriteBlackCar;
    [SerializeField]
    private UISprite m_SpriteCarS;
    [SerializeField]
    private UISprite m_SpriteRankS;
    [SerializeField]
    private UISprite m_SpriteSrcCarA;
    [SerializeField]
    private UISprite m_SpriteSrcRankA;
    [SerializeField]
    private UISprite m_SpriteSrcCarB;
    [SerializeField]
    private UISprite m_SpriteSrcRankB;
    [SerializeField]
    private UISprite m_SpriteSrcCarC;
    [SerializeField]
    private UISprite m_SpriteSrcRankC;
    [SerializeField]
    private UISprite m_SpriteSubCarA;
    [SerializeField]
    private UISprite m_SpriteSubRankA;
    [SerializeField]
    private UISprite m_SpriteSubCarB;
    [SerializeField]
    private UISprite m_SpriteSubRankB;
    [SerializeField]
    private UISprite m_SpriteSubCarC;
    [SerializeField]
    private UISprite m_SpriteSubRankC;
    [SerializeField]
    private List<UILabel> m_LabelDescList;
    /// <summary>
    /// The add icon and its background stand in for the sub-car slot when no sub car is given.
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteAdd;
    [SerializeField]
    private UISprite m_SpriteAddBg;
    /// <summary>
    /// Paired with OnEnable so each enable adds exactly one handler and no event reaches a disabled
    /// map.
    /// </summary>
    private void OnDisable()
    {
        UnRegisterEvents();
    }

    private void OnEnable()
    {
        RegisterEvents();
    }

    /// <summary>
    /// A mainCarId of 0 means no car, and the map stays fully grey. A subCarId of 0 shows the add
    /// icon instead of a sub car. Example: a rank that casts to KART_RANK.B puts the main car in
    /// the B source slot, uses the B sub slot, marks the A slot as the question-mark target and
    /// shows m_Line2A.
    /// </summary>
    public void RefreshMap(Int32 mainCarId, Int32 mainCarRank, Int32 subCarId)
    {
        if (mainCarId == 0)
        {
            ResetAll();
        }
        else
        {
            // Greying first clears the previous refresh, so only the current tier ends up
            // highlighted.
            SetAllRankGray();
            SetAllCarGrey();
            UISprite spriteCar = null;
            UISprite spriteCarRank = null;
            UISprite spriteSubCar = null;
            UISprite spriteSubCarRank = null;
            UISprite spriteSCar = null;
            UISprite spriteSCarRank = null;
            if (mainCarId != 0)
            {
                bool isA = false;
                bool isB = false;
                bool isC = false;
                // Each tier uses its own source and sub slots and takes the next tier up as the
                // upgrade target: C to B, B to A, A to S.
                switch ((KART_RANK)mainCarRank)
                {
                    case KART_RANK.C:
                        spriteCar = m_SpriteSrcCarC;
                        spriteSubCar = m_SpriteSubCarC;
                        spriteSCar = m_SpriteSrcCarB;
                        spriteCarRank = m_SpriteSrcRankC;
                        spriteSubCarRank = m_SpriteSubRankC;
                        spriteSCarRank = m_SpriteSrcRankB;
                        isC = true;
                        break;
                    case KART_RANK.B:
                        spriteCar = m_SpriteSrcCarB;
                        spriteSubCar = m_SpriteSubCarB;
                        spriteSCar = m_SpriteSrcCarA;
                        spriteCarRank = m_SpriteSrcRankB;
                        spriteSubCarRank = m_SpriteSubRankB;
                        spriteSCarRank = m_SpriteSrcRankA;
                        isB = true;
                        break;
                    case KART_RANK.A:
                        spriteCar = m_SpriteSrcCarA;
                        spriteSubCar = m_SpriteSubCarA;
                        spriteSCar = m_SpriteCarS;
                        spriteCarRank = m_SpriteSrcRankA;
                        spriteSubCarRank = m_SpriteSubRankA;
                        spriteSCarRank = m_SpriteRankS;
                        isA = true;
                        break;
                    // Unknown ranks stop here with the map greyed, and the add icon and sub-car
                    // sprite keep their previous state.
                    default:
                        return;
                }
                // Only the main car's slot gets a real car sprite. The other slots keep the
                // silhouette or become the question mark.
                AtlasManager.Instance.SetSprite(ref spriteCar, mainCarId);

                spriteCar.color = Color.white;
                spriteCarRank.color = Color.white;
                spriteSubCarRank.color = Color.white;
                spriteSCarRank.color = Color.white;
                spriteSCar.color = Color.white;
                // The upgrade target shows the question-mark template, tinted white so it stands
                // out from the grey slots.
                spriteSCar.atlas = m_SpriteQuestionCar.atlas;
                spriteSCar.spriteName = m_SpriteQuestionCar.spriteName;
                m_Line2A.SetActive(isB);
                m_Line2B.SetActive(isC);
                m_Line2S.SetActive(isA);
            }

            // spriteSubCar is set here because the default case has already returned.
            if (subCarId != 0)
            {
                m_SpriteAdd.enabled = false;
                m_SpriteAddBg.enabled = false;
                // An earlier refresh with no sub car may have disabled this sprite.
                spriteSubCar.enabled = true;
                spriteSubCar.color = Color.white;
                AtlasManager.Instance.SetSprite(ref spriteSubCar, subCarId);
            }
            else
            {
                m_SpriteAdd.enabled = true;
                m_SpriteAddBg.enabled = true;
                // The icon moves onto the current tier's sub slot, because that slot depends on
                // the main car's rank.
                m_SpriteAdd.transform.position = spriteSubCar.gameObject.transform.position;
                spriteSubCar.enabled = false;
            }

            if (mainCarRank != 0 )
            {
            }
        }
    }

    private void RegisterEvents()
    {
        Core.EventSystem.RefreshRankupMap += RefreshMap;
    }

    private void ResetAll()
    {
        SetAllRankGray();
        SetAllCarGrey();
    }

    /// <summary>
    /// Re-enabling each slot undoes an earlier refresh that hid a sub-car sprite.
    /// </summary>
    private void SetAllCarGrey()
    {
        m_SpriteCarS.color = Color.grey;
        m_SpriteCarS.color = Color.grey;
        m_SpriteCarS.atlas = m_SpriteBlackCar.atlas;
        m_SpriteCarS.spriteName = m_SpriteBlackCar.spriteName;

        m_SpriteSrcCarA.color = Color.grey;
        m_SpriteSrcCarA.enabled = true;
        m_SpriteSrcCarA.atlas = m_SpriteBlackCar.atlas;
        m_SpriteSrcCarA.spriteName = m_SpriteBlackCar.spriteName;
        m_SpriteSrcCarB.color = Color.grey;
        m_SpriteSrcCarB.enabled = true;
        m_SpriteSrcCarB.atlas = m_SpriteBlackCar.atlas;
        m_SpriteSrcCarB.spriteName = m_SpriteBlackCar.spriteName;
        m_SpriteSrcCarC.color = Color.grey;
        m_SpriteSrcCarC.enabled = true;
        m_SpriteSrcCarC.atlas = m_SpriteBlackCar.atlas;
        m_SpriteSrcCarC.spriteName = m_SpriteBlackCar.spriteName;
        m_SpriteSubCarA.color = Color.grey;
        m_SpriteSubCarA.enabled = true;
        m_SpriteSubCarA.atlas = m_SpriteBlackCar.atlas;
        m_SpriteSubCarA.spriteName = m_SpriteBlackCar.spriteName;
        m_SpriteSubCarB.color = Color.grey;
        m_SpriteSubCarB.enabled = true;
        m_SpriteSubCarB.atlas = m_SpriteBlackCar.atlas;
        m_SpriteSubCarB.spriteName = m_SpriteBlackCar.spriteName;
        m_SpriteSubCarC.color = Color.grey;
        m_SpriteSubCarC.enabled = true;
        m_SpriteSubCarC.atlas = m_SpriteBlackCar.atlas;
        m_SpriteSubCarC.spriteName = m_SpriteBlackCar.spriteName;
    }

    /// <summary>
    /// RefreshMap then whitens the current tier's source and sub badges and the next tier's badge.
    /// </summary>
    private void SetAllRankGray()
    {
        m_SpriteSrcRankA.color = Color.gray;
        m_SpriteSrcRankB.color = Color.gray;
        m_SpriteSrcRankC.color = Color.gray;

        m_SpriteSubRankA.color = Color.gray;
        m_SpriteSubRankB.color = Color.gray;
        m_SpriteSubRankC.color = Color.gray;

        m_SpriteRankS.color = Color.gray;
        m_SpriteRankS.color = Color.gray;
    }

    /// <summary>
    /// Removes the same method group that RegisterEvents added.
    /// </summary>
    void UnRegisterEvents()
    {
        Core.EventSystem.RefreshRankupMap -= RefreshMap;
    }
}
