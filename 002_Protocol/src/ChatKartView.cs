/*
 * Shows a player's kart and character, with optional worn items, as a 3D model inside the friend
 * or stranger chat panel. The lazy Instance getter finds the panel's chat_kartview object and
 * records its transform as the attach root, and this must happen before ChangeKartCharacter reads
 * that root. ChangeKartCharacter only queues the requested ids and asks the loader for the
 * character's asset bundles. Update later rebuilds the model once both kart and character requests
 * are set and the loader reports done. Throughout, byte.MaxValue marks an empty request or an
 * absent item, and Show and Hide toggle the object and the character animation.
 */
using UnityEngine;
using System.Collections.Generic;
public class ChatKartView : MonoBehaviour
{
    /// <summary>
    /// Parent under which kart, character and items are attached; it is assigned only by the
    /// Instance getter, to the chat_kartview transform.
    /// </summary>
    private Transform kartBodyRoot_;
    private Transform characterBodyRoot;

	public static ChatKartView	instance_       = null;
	private Transform	kartBodyTransform_      = null;
	private Transform	characterTransform_     = null;
    private Transform itemHandGearTransform_ = null;
    private Transform itemHeadBandTransform_ = null;
    private Transform itemGoggleTransform_ = null;
    private Transform itemKartGearTransform_ = null;
 
	/// <summary>
	/// Ids of the model currently built; byte.MaxValue until the first rebuild.
	/// </summary>
	private byte		kart_            = byte.MaxValue;
	private byte		character_       = byte.MaxValue;
    private byte itemHand_ = byte.MaxValue;
    private byte itemHead_ = byte.MaxValue;
    private byte itemFace_ = byte.MaxValue;
    private byte itemKart_ = byte.MaxValue;

    /// <summary>
    /// Pending ids set by ChangeKartCharacter and cleared by Update after a rebuild; Update waits
    /// until both the kart and character requests are set.
    /// </summary>
    private byte requestKart_ = byte.MaxValue;
    private byte requestCharacter_ = byte.MaxValue;
    private byte requestItemHand_ = byte.MaxValue;
    private byte requestItemHead_ = byte.MaxValue;
    private byte requestItemFace_ = byte.MaxValue;
    private byte requestItemKart_ = byte.MaxValue;

    /// <summary>
    /// When true, each rebuild enlarges the root by 0.9 on every axis.
    /// </summary>
    private bool changeSize = true;

    private string balloonName = string.Empty;
    public void ChangeKartCharacter(byte kart,byte character,byte itemHand,byte itemHead,byte itemFace,byte itemKart)
    {
        // Undoes the 0.9 enlargement from the previous rebuild so the scale does not grow with
        // each call: a root at 1.0 becomes 1.9 after Update, drops back to 1.0 here on the next
        // call because 1.9 > 1.8, and returns to 1.9 after the next rebuild.
        if (kartBodyRoot_.localScale.x > 1.8)
        {
            kartBodyRoot_.localScale -= new Vector3 (0.9f,0.9f,0.9f);
        }
        if (instance_ != null)
        {
            List<string> assetList = new List<string>();
            // Bundles are requested now so that the ResourceLoader.IsDone check in Update holds
            // the rebuild until the character assets are loaded.
            ItemManager.Instance.GetCharacterAssetList((int)character, ref assetList);
            // With item attachment enabled and a kart item requested, this balloon name is passed
            // to the item attach call in Update; nothing in this class clears it afterwards.
            if (iOSUtil.bItemAttachTest && itemKart != byte.MaxValue)
            {
                balloonName = "blueballoon";
            }
            foreach (string assetname in assetList)
            {
                ResourceLoader.Instance.RequestAssetBundle (assetname, true);
            }

			requestKart_		= kart;
			requestCharacter_	= character;
            requestItemHand_ = itemHand;
            requestItemFace_ = itemFace;
            requestItemHead_ = itemHead;
            requestItemKart_ = itemKart;
            // Either chat panel may host the view, so both paths are checked and the panel object
            // is put on the same layer that Update gives the model.
            if (GameObject.Find("comp_friend_chat(Clone)/kartview/chat_kartview") != null)
            {
                GameObject.Find("comp_friend_chat(Clone)/kartview/chat_kartview").layer = (int)Layer.ChatKartModel;
            }
            if (GameObject.Find("comp_stranger_chat(Clone)/kartview/chat_kartview") != null)
            {
                GameObject.Find("comp_stranger_chat(Clone)/kartview/chat_kartview").layer = (int)Layer.ChatKartModel;
            }
		}
	}

	/// <summary>
	/// Deactivates the cached view and stops the character animation; does nothing until Instance
	/// has found the view.
	/// </summary>
	public void Hide()
	{
		if (instance_ != null)
		{
			instance_.gameObject.SetActive(false);

            if (characterTransform_ != null)
            {
                characterTransform_.gameObject.animation.Stop();
            }
		}
	}

	public static bool IsInstantiated()
	{
		return (instance_ != null);
	}

	/// <summary>
	/// Looks up the view on first access, preferring the friend chat panel over the stranger one,
	/// and caches it; returns null when neither panel exists or the object lacks this component,
	/// and searches again on the next access.
	/// </summary>
	public static ChatKartView Instance
	{
		get
		{
			if (instance_ == null)
			{
                GameObject kartQuadViewObject = null;
                if (GameObject.Find("comp_friend_chat(Clone)/kartview/chat_kartview") != null)
                {
                    kartQuadViewObject = GameObject.Find("comp_friend_chat(Clone)/kartview/chat_kartview");
                }
                else if (GameObject.Find("comp_stranger_chat(Clone)/kartview/chat_kartview") != null)
                {
                    kartQuadViewObject = GameObject.Find("comp_stranger_chat(Clone)/kartview/chat_kartview");
                }
                if (kartQuadViewObject != null)
                {
                    instance_		= kartQuadViewObject.GetComponent<ChatKartView>();
                    if (instance_ != null)
                    {
                        // Keeps the view across scene loads and records the panel transform as the
                        // attach root used by Update.
                        DontDestroyOnLoad(instance_);
                        instance_.kartBodyRoot_= kartQuadViewObject.transform;
                    }
                }
			}

			return instance_;
		}
	} 

	/// <summary>
	/// Reactivates the view and resumes the character animation; the kart body layer below is set
	/// whether or not instance_ exists.
	/// </summary>
	public void Show()
	{
		if (instance_ != null)
		{
			instance_.gameObject.SetActive(true);

            if (characterTransform_ != null)
            {
                characterTransform_.gameObject.animation.Play();
            }
		}

        if (kartBodyTransform_ != null)
        {
            kartBodyTransform_.gameObject.layer = 28;
        }
	}


    void Update()
    {
        // Runs once per request: both the kart and character ids must be pending and the loader
        // finished, and the requests are cleared at the end of the pass.
        if (requestKart_ != byte.MaxValue && requestCharacter_ != byte.MaxValue && ResourceLoader.Instance.IsDone())
        {
            // Character and worn items are unparented and reset before the kart body is destroyed
            // below, because DestroyImmediate on the body would also destroy its children.
            if (characterTransform_ != null)
            {
                characterTransform_.parent = null;
                characterTransform_.localPosition = Vector3.zero;
                characterTransform_.localRotation = Quaternion.identity;
                characterTransform_.animation.Stop();
            }
            if (itemHeadBandTransform_ != null)
            {
                itemHeadBandTransform_.parent = null;
                itemHeadBandTransform_.localPosition = Vector3.zero;
                itemHeadBandTransform_.localRotation = Quaternion.identity;
            }
            if (itemGoggleTransform_ != null)
            {
                itemGoggleTransform_.parent = null;
                itemGoggleTransform_.localPosition = Vector3.zero;
                itemGoggleTransform_.localRotation = Quaternion.identity;
            }
            if (itemHandGearTransform_ != null)
            {
                itemHandGearTransform_.parent = null;
                itemHandGearTransform_.localPosition = Vector3.zero;
                itemHandGearTransform_.localRotation = Quaternion.identity;
            }
            // The kart gear is unparented only when the kart id changes.
            if (kart_ != requestKart_)
            {
                if (itemKartGearTransform_ != null)
                {
                    itemKartGearTransform_.parent = null;
                    itemKartGearTransform_.localPosition = Vector3.zero;
                    itemKartGearTransform_.localRotation = Quaternion.identity;
                }
                kart_ = requestKart_;
            }


            // The kart body is rebuilt on every pass, even when the kart id is unchanged.
            if (kartBodyTransform_ != null)
            {
                DestroyImmediate(kartBodyTransform_.gameObject);
                kartBodyTransform_ = null;
            }
            kartBodyTransform_ = FiaUtil.GenerateKartById(kart_).transform;

            if (kartBodyTransform_ != null)
            {
                // Booster objects under the port0 to port03 children are switched off in this
                // view.
                foreach (Transform t in kartBodyTransform_)
                {
                    if (t.name == "port0" || t.name == "port01" || t.name == "port02" || t.name == "port03")
                    {
                        var booster = t.Find("booster");
                        if (booster != null)
                        {
                            booster.gameObject.SetActive(false);
                        }
                    }

                }
            }
            // The character is recreated only when its id changes; otherwise the detached one is
            // reused and reattached.
            if (character_ != requestCharacter_)
            {
                character_ = requestCharacter_;
                if (characterTransform_ != null)
                {
                    DestroyImmediate(characterTransform_.gameObject);
                    characterTransform_ = null;
                }
                characterTransform_ = FiaUtil.GenerateCharacter(character_).transform;
            }

            // With item attachment enabled, each item is destroyed and recreated on every pass, a
            // byte.MaxValue id leaves that slot empty, and the item variant of the attach call
            // receives all four item transforms plus the balloon name.
            if (iOSUtil.bItemAttachTest)
            {
                itemHand_ = requestItemHand_;
                if (itemHandGearTransform_ != null)
                {
                    DestroyImmediate(itemHandGearTransform_.gameObject);
                    itemHandGearTransform_ = null;
                }
                if (itemHand_ != byte.MaxValue)
                {
                    itemHandGearTransform_ = FiaUtil.GenerateItem(itemHand_).transform;
                }

                itemHead_ = requestItemHead_;
                if (itemHeadBandTransform_ != null)
                {
                    DestroyImmediate(itemHeadBandTransform_.gameObject);
                    itemHeadBandTransform_ = null;
                }
                if (itemHead_ != byte.MaxValue)
                {
                    itemHeadBandTransform_ = FiaUtil.GenerateItem(itemHead_).transform;
                }

                itemFace_ = requestItemFace_;
                if (itemGoggleTransform_ != null)
                {
                    DestroyImmediate(itemGoggleTransform_.gameObject);
                    itemGoggleTransform_ = null;
                }
                if (itemFace_ != byte.MaxValue)
                {
                    itemGoggleTransform_ = FiaUtil.GenerateItem(itemFace_).transform;
                }

                itemKart_ = requestItemKart_;
                if (itemKartGearTransform_ != null)
                {
                    DestroyImmediate(itemKartGearTransform_.gameObject);
                    itemKartGearTransform_ = null;
                }
                if (itemKart_ != byte.MaxValue)
                {
                    itemKartGearTransform_ = FiaUtil.GenerateItem(itemKart_).transform;
                }

                FiaUtil.AttachKartNCharacterItemEx(ref kartBodyRoot_, ref kartBodyTransform_, ref characterTransform_,ref itemHandGearTransform_,ref  itemHeadBandTransform_,ref  itemGoggleTransform_,ref itemKartGearTransform_, balloonName); 
            }
            else
            {
                FiaUtil.AttachKartNCharacterEx(ref kartBodyRoot_, ref kartBodyTransform_, ref characterTransform_); 
            }

            // Every transform under the root, including the newly attached parts, gets the chat
            // model layer.
            foreach (Transform item in kartBodyRoot_.GetComponentsInChildren<Transform>())
            {
                item.gameObject.layer = (int)Layer.ChatKartModel;
            }
            characterTransform_.gameObject.animation.Play();

            // Paired with the 0.9 reduction in ChangeKartCharacter.
            if (changeSize)
            {
                kartBodyRoot_.localScale += new Vector3 (0.9f,0.9f,0.9f);
            }

            // Clearing the requests stops Update from rebuilding again until the next
            // ChangeKartCharacter call.
            requestCharacter_ = byte.MaxValue;
            requestKart_ = byte.MaxValue;
            requestItemHead_ = byte.MaxValue;
            requestItemHand_ = byte.MaxValue;
            requestItemFace_ = byte.MaxValue;
            requestItemKart_ = byte.MaxValue;

        }
    }
}
