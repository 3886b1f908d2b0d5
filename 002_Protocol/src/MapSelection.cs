/*
 * Runs a horizontally scrolling track picker for a match wait room, where carousel slot 0 means a
 * random map and slot i means the (i-1)th track of the current list. ReInit loads the tracks,
 * resets the panel and must run before remote track changes are applied. Arrow clicks shift the
 * target slot and LateUpdate animates the panel there through Move, while a release after dragging
 * waits one second before reading the slot from the clip range. Both paths end in Send, which
 * stores the chosen track id and sends a change request. When selection is inactive, track change
 * events instead move the carousel to the stored track.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapSelection : MonoBehaviour
{
    public MATCH_TYPE type = MATCH_TYPE.SOLO;
    public UITexture texture1;
    public UILabel mapName;
    public UnityEngine.GameObject leftClick;
    public UnityEngine.GameObject rightClick;
    public int gap = 265;
    public int moveSpeed = 30;
    public UIPanel draggablePanel;
    public UIScrollViewEx scrollView;
    public UnityEngine.GameObject cover;
    public UnityEngine.GameObject random;

    private int choosingIndex = 0;
    /// <summary>
    /// Slot count including the random slot; ReInit sets it to track count plus one.
    /// </summary>
    private int length = 5;

    private List<TrackDefinition> track = new List<TrackDefinition>();

    private bool canPress = true;
    private bool isActive = true;
    private bool needToMove;
    private bool isStarted = false;

    void Start()
    {
    }

    void OnChangeMap()
    {
        // Ignores events until ReInit has loaded the track list.
        if (isStarted == false)
            return;

        // While this side can choose, its own selection wins over incoming changes.
        if (isActive == true)
            return;

        int TrackIndex = userData.Instance.mWaitRoomData.TrackIndex;
        // Maps a stored track Id to its carousel slot, e.g. the Id of track[2] becomes slot 3; 0
        // stays the random slot.
        if (TrackIndex > 0)
        {
            for (int i = 0; i < track.Count; i++)
            {
                if (track[i].Id == TrackIndex)
                {
                    TrackIndex = i + 1;
                    break;
                }
            }
        }

        if (choosingIndex != TrackIndex)
        {
            choosingIndex = TrackIndex;
            scrollView.SetFocus(choosingIndex);
        }
    }

    IEnumerator DelayToSend()
    {
        yield return new WaitForSeconds(1);
        if (isActive)
        {
            // Takes the slot from the dragged clip offset, e.g. 600 / 265 floors to slot 2.
            choosingIndex = Mathf.FloorToInt(draggablePanel.clipRange.x / gap);
        }
        Send();
    }

    void Awake()
    {
        UIEventListener.Get(leftClick).onClick += MoveLeft;
        UIEventListener.Get(rightClick).onClick += MoveRight;
        Core.EventSystem.MacthTracChangeEvent += OnChangeMap;

        UIEventListener listener = UIEventListener.Get(cover);
        listener.onPress += OnPressView;
    }

    void OnPressView(GameObject go, bool state)
    {
        if (state == true)
        {
            // Pressing cancels a pending delayed send so a new drag is not committed mid-gesture.
            StopCoroutine("DelayToSend");
        }
        else
        {
            StartCoroutine("DelayToSend");
        }

    }

    void Init()
    {
    }

    void LateUpdate()
    {
        // The slot can be negative or past the end, so it wraps into 0..length-1.
        var index = Mathf.FloorToInt(draggablePanel.clipRange.x / gap) % length;
        if (index < 0) index += length;
        mapName.text = index <= 0 ? AssetSysTextManager.Inst.GetText("RANDOM_MAP") : track[index - 1].MapName;

        if (needToMove)
        {
            Move();
        }

        if (Input.GetKeyDown(KeyCode.T))
        {
            OnChangeMap();
        }
    }

    void OnEnable()
    {
    }

    void Move()
    {
        float posX = draggablePanel.transform.localPosition.x;

        if (posX != -gap * choosingIndex)
        {
            // Within 10 units the panel snaps exactly onto the slot and the choice is committed.
            if (Mathf.Abs(posX + gap * choosingIndex) < 10)
            {
                //correct
                draggablePanel.transform.localPosition = Vector3.left * gap * choosingIndex;
                Vector4 pos = draggablePanel.clipRange;
                pos.x = gap * choosingIndex;
                draggablePanel.clipRange = pos;

                needToMove = false;
                StartCoroutine(UnlockPress());
                Send();
            }
            else
            {
                // Remaining distance in slots, e.g. slot 2 at posX -265 gives 2 + (-1) = 1.
                var diff = (float)choosingIndex + posX / gap;

                // Speed scales with the remaining distance but stays between 0.8 and 3 times
                // moveSpeed.
                float speed = moveSpeed * Mathf.Clamp(Mathf.Abs(diff), 0.8f, 3.0f);
                if (posX < -gap * choosingIndex)
                {
                    posX += speed * Time.deltaTime;
                }
                else
                {
                    posX -= speed * Time.deltaTime;
                }

                draggablePanel.transform.localPosition = Vector3.right * posX;
                Vector4 pos = draggablePanel.clipRange;
                // The clip range x is kept as the negation of the panel position so the same area
                // stays visible.
                pos.x = -posX;
                draggablePanel.clipRange = pos;
            }
        }
    }

    void MoveLeft(GameObject obj)
    {
        if (canPress)
        {
            SpringPanel springPanel;
            // The spring is turned off so it does not pull against the manual movement in Move.
            springPanel = draggablePanel.GetComponent<SpringPanel>();
            if (springPanel != null)
                springPanel.enabled = false;

            --choosingIndex;
            needToMove = true;
            // Further clicks are refused until Move reaches the target and UnlockPress runs.
            canPress = false;

            StopCoroutine("DelayToSend");
        }
    }

    void MoveRight(GameObject obj)
    {
        if (canPress)
        {
            SpringPanel springPanel;
            springPanel = draggablePanel.GetComponent<SpringPanel>();
            if (springPanel != null)
                springPanel.enabled = false;

            ++choosingIndex;
            needToMove = true;
            canPress = false;

            StopCoroutine("DelayToSend");
        }
    }

    IEnumerator UnlockPress()
    {
        // Unlocks at once when started, with no delay.
        canPress = true;
        yield break;
    }

    void OnDestroy()
    {
        Core.EventSystem.MacthTracChangeEvent -= OnChangeMap;
    }

    public void ReInit()
    {
        track.Clear();
        track = TrackDefinitionManager.Instance.GetTrackListByType((MATCH_TYPE)Pvp.LogicManage.getLogicManage.selectType);
        // The extra slot is the random entry at index 0.
        length = track.Count + 1;
        choosingIndex = 0;
        draggablePanel.transform.localPosition = Vector3.left * gap * choosingIndex;
        Vector4 pos = draggablePanel.clipRange;
        pos.x = gap * choosingIndex;
        draggablePanel.clipRange = pos;

        SpringPanel springPanel;
        springPanel = draggablePanel.GetComponent<SpringPanel>();
        if (springPanel != null)
            springPanel.enabled = false;

        needToMove = false;
        scrollView.Initialize(length);

        foreach (UIScrollViewEx.GridContents content in scrollView.m_LinkedListContents)
        {
            // Each visible item gets its track, or null for the random slot.
            content.trans.GetComponent<mapdetail>().refreshDetail(content.index <= 0 ? null : track[content.index - 1]);
        }

        isStarted = true;
        // Applies the wait room's current track now that the list exists.
        OnChangeMap();
    }

    void Send()
    {
        // Wraps the unbounded slot, e.g. with length 5, -1 becomes 4 and selects track[3].
        var lastIndex = choosingIndex % length;
        if (lastIndex < 0)
            lastIndex += length;

        int trackId = 0;
        if (lastIndex > 0)
            trackId = track[lastIndex - 1].Id;

        // The request is sent only when the id actually changes, and the stored value is updated
        // first.
        if (userData.Instance.mWaitRoomData.TrackIndex != trackId)
        {
            userData.Instance.mWaitRoomData.TrackIndex = trackId;

            KartPacketRequest.RushTrackChangeRequest();
        }
    }

    public void SetSelectionActive(bool p)
    {
        leftClick.gameObject.SetActive(p);
        rightClick.gameObject.SetActive(p);
        cover.GetComponent<UIDragScrollView>().enabled = p;
        // Also decides whether OnChangeMap follows remote changes and whether DelayToSend reads
        // the dragged position.
        isActive = p;
    }
}
