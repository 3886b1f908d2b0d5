/*
 * Drives a team-work weight item. It rises above the source kart, flies to the target kart, then
 * waits up to three seconds for a click before playing a success or lose effect and deactivating
 * itself. Initialize resets the timings, subscribes to network clicks and starts the Fly
 * coroutine, which runs the whole sequence. ObjectSetting fills itemObjects_ from child objects by
 * name, and SetEnableItemObject and HasAllFinished switch and poll those children to show each
 * phase. A click arrives through OnClick, OnNetClick or the bot branch inside Fly, and each of
 * these sets the shared click flag that Fly checks every frame.
 */
using System;
using System.Collections;
using UnityEngine;
using Core;

public class GoItemTeamWorkWeight : ItemBasicController
{
    /// <summary>
    /// Seconds the target has to click once the item reaches it; after this the lose branch runs.
    /// </summary>
    private const float countDownTime = 3.0f;

    private int srcKartIndex_;
    private int targetKartIndex_;

    private GameItem type;

    private bool click;

    private Transform srcKartTrans_;
    private Transform dstKartTrans_;

    /// <summary>
    /// Flight timings in seconds. Initialize overwrites both (1.7 and 0.2) before Fly starts, and
    /// Fly reduces lifeTime_ in place, so each new use must go through Initialize again.
    /// </summary>
    private float lifeTime_ = 1.0f;
    private float stayingTime_ = 0.4f;

    private enum ItemObject
    {
        TURNUP,
        CLICK,
        LOSE,
        SUCCEED,
        SIZE
    }

    /// <summary>
    /// One child per ItemObject phase, indexed by the enum value; SIZE gives the array length.
    /// </summary>
    private GameObject[] itemObjects_ = new GameObject[(int)ItemObject.SIZE];

    private enum FxType
    {
        TURNUP,
        CLICK,
        LOSE,
        SUCCEED
    }

    private enum State
    {
        NONE,
        TURNUP,
        CLICK,
        LOSE,
        SUCCEED
    }
    private State state_;

    /// <summary>
    /// Runs the item's whole life in order: rise, fly, countdown, then success or lose. Each yield
    /// ends one frame, so the sequence advances a step per frame.
    /// </summary>
    private IEnumerator Fly()
    {
        var ctrlPtr = new Vector3[4];

        float t = 0.0f;
        while (t < stayingTime_)
        {
            // t1 falls from 0.4 to 0 over the 0.2 s rise, so yPos eases from about 2.81 to 3 above
            // the kart, e.g. t=0 gives (1-0.064)*3=2.808; scale grows from 0 to 1 over the same
            // time.
            float t1 = Mathf.Clamp((stayingTime_ - t) * 2.0f, 0.0f, 1.0f);
            float yPos = (1.0f - t1 * t1 * t1) * 3.0f;

            transform.position = srcKartTrans_.position + new Vector3(0.0f, yPos, 0.0f);
            transform.localScale = Vector3.one * Mathf.Lerp(0.0f, 1.0f, t / stayingTime_);

            t += Time.deltaTime;

            yield return null;
        }

        SetEnableItemObject(ItemObject.TURNUP, false);
        SetEnableItemObject(ItemObject.CLICK, true);

        // When source and target are the same kart the flight is skipped and the item stays above
        // that kart.
        if (targetKartIndex_ != srcKartIndex_)
        {
            // Carries the frame overshoot into the flight and makes lifeTime_ the flight length
            // only: 1.7-0.2 = 1.5 s.
            t -= stayingTime_;
            lifeTime_ -= stayingTime_;

            transform.localScale = Vector3.one;

            var dir = transform.forward;
            dir.y = 0.0f;
            dir.Normalize();

            ctrlPtr[0] = transform.position;
            // The first two control points are fixed at launch: the start point, and 20 units
            // ahead along the item's flattened forward direction.
            ctrlPtr[1] = ctrlPtr[0] + dir * 20.0f;

            while (t < lifeTime_)
            {
                var factor = t / lifeTime_;

                dir = dstKartTrans_.forward;
                dir.y = 0.0f;
                dir.Normalize();

                // The last two points follow the target every frame, from 5 units behind and 7 up
                // to 3 units above it, so the curve ends on the moving kart.
                ctrlPtr[2] = dstKartTrans_.position - dir * 5.0f + Vector3.up * 7.0f;
                ctrlPtr[3] = dstKartTrans_.position + Vector3.up * 3.0f;

                // Squaring the factor makes the item start slowly and then speed up: at half the
                // time it is a quarter of the way along the curve.
                Vector3 itemPos = MathHelper.BEZ3(factor * factor, ctrlPtr[0], ctrlPtr[1], ctrlPtr[2], ctrlPtr[3]);

                float maxY = 3.0f;
                // Parabolic lift that is zero at both ends and peaks at maxY midway: with
                // lifeTime_=1.5 and t=0.75, -12/2.25*0.75*(-0.75) = 3.
                float yPos = -4 * maxY / lifeTime_ / lifeTime_ * t * (t - lifeTime_);

                transform.position = itemPos + new Vector3(0.0f, yPos, 0.0f);

                t += Time.deltaTime;

                yield return null;
            }

            // Snaps to the exact end point, because the loop stops before factor reaches 1.
            transform.position = dstKartTrans_.position + Vector3.up * 3.0f;
        }

        // Only a RigidbodyFPSWalker target shows the click sign, holds the item and listens for
        // local click counts.
        if (KartManager.Instance.goKart_[targetKartIndex_].controller_ is RigidbodyFPSWalker)
        {
            EventSystem.RaiseClickSign(true);
            KartManager.Instance.goKart_[targetKartIndex_].controller_.ItemAdd(this);
            EventSystem.ItemClickCountEvent += OnClick;
        }

        t = 0.0f;
        while (t < countDownTime)
        {
            // A bot target succeeds on the first countdown frame by raising the team-work click
            // itself.
            if (KartManager.Instance.goKart_[targetKartIndex_].controller_ is PveBotController)
            {
                KartManager.Instance.goKart_[targetKartIndex_].controller_.ItemAdd(this);
                click = true;
                EventSystem.RaiseTeamWorkClick(GameItem.TEAMWORK_WEIGHT, targetKartIndex_);
            }

            t += Time.deltaTime;
            transform.position = dstKartTrans_.position + Vector3.up * 3.0f;

            // click may have been set by OnClick, OnNetClick or the bot branch above.
            if (click)
            {
                EventSystem.ItemClickCountEvent -= OnClick;
                EventSystem.TeamWorkClickEvent -= OnNetClick;

                // Only a RigidbodyFPSWalker target reports the success, and outside PVE it also
                // sends it to the server.
                if (KartManager.Instance.goKart_[targetKartIndex_].controller_ is RigidbodyFPSWalker)
                {
                    EventSystem.RaiseTeamWorkClick(GameItem.TEAMWORK_WEIGHT, targetKartIndex_);

                    if (KartManager.Instance.parameter_.gameType_ != GameType.PVE)
                    {
                        RushPVPEventPacket teamWorkPkt = new RushPVPEventPacket(new RushTeamWorkSuccessPacket(GameItem.TEAMWORK_WEIGHT, targetKartIndex_));
                        RushNetworkManager.Inst.SendPacketToServer(teamWorkPkt, RushSendDataMode.UNRELIABLE);
                    }

                    KartManager.Instance.goKart_[targetKartIndex_].controller_.ItemRemove(this);
                }

                SetEnableItemObject(ItemObject.SUCCEED, true);
                SetEnableItemObject(ItemObject.CLICK, false);
                EventSystem.RaiseSoundPlayed(SoundController.FxType.TEAM_WEIGHT, true);

                // Keeps the success effect above the target until every child animation and
                // particle system has stopped.
                while (!HasAllFinished((int)ItemObject.SUCCEED))
                {
                    transform.position = dstKartTrans_.position + Vector3.up * 3.0f;
                    yield return null;
                }

                gameObject.SetActive(false);
            }

            yield return null;
        }

        // The countdown ran out without a click: show the lose effect, release the item and stop
        // listening.
        SetEnableItemObject(ItemObject.LOSE, true);
        SetEnableItemObject(ItemObject.CLICK, false);

        if (KartManager.Instance.goKart_[targetKartIndex_].controller_ is RigidbodyFPSWalker)
        {
            KartManager.Instance.goKart_[targetKartIndex_].controller_.ItemRemove(this);
        }

        EventSystem.ItemClickCountEvent -= OnClick;
        EventSystem.TeamWorkClickEvent -= OnNetClick;

        while (!HasAllFinished((int)ItemObject.LOSE))
        {
            transform.position = dstKartTrans_.position + Vector3.up * 3.0f;
            yield return null;
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns false while any Animation or ParticleSystem under the phase object is still playing;
    /// a null slot counts as finished.
    /// </summary>
    private bool HasAllFinished(int p)
    {
        if (itemObjects_[(int)p] != null)
        {
            foreach (Animation animation in itemObjects_[(int)p].GetComponentsInChildren<Animation>())
            {
                if (animation.isPlaying)
                    return false;
            }

            foreach (ParticleSystem particle in itemObjects_[(int)p].GetComponentsInChildren<ParticleSystem>())
            {
                if (particle.isPlaying)
                    return false;
            }
        }

        return true;
    }
    /// <summary>
    /// Sets the timings and the click flag, then checks both kart indices. With a valid pair it
    /// hides every phase, shows TURNUP at the source kart and starts Fly; otherwise the item is
    /// deactivated.
    /// </summary>
    public override void Initialize(ItemParam param)
    {
        ItemTeamWorkWeightParam weightParam = (ItemTeamWorkWeightParam)param;

        lifeTime_ = 1.7f;
        stayingTime_ = 0.2f;

        // Network clicks for the target index set click; Fly and OnDestroy remove this handler.
        EventSystem.TeamWorkClickEvent += OnNetClick;

        click = false;

        if (weightParam != null && KartManager.Instance.IsValidKart(weightParam.srcKartIndex_))
        {
            base.Initialize(param);

            targetKartIndex_ = weightParam.targetKartIndex_;
            srcKartIndex_ = weightParam.srcKartIndex_;

            srcKartTrans_ = KartManager.Instance.goKart_[srcKartIndex_].m_kart.transform;

            EventSystem.RaiseTeamWorkReset(targetKartIndex_);

            click = false;

            if (KartManager.Instance.IsValidKart(targetKartIndex_))
            {
                dstKartTrans_ = KartManager.Instance.goKart_[targetKartIndex_].m_kart.transform;

                for (int t = 0; t < (int)ItemObject.SIZE; ++t)
                {
                    SetEnableItemObject((ItemObject)t, false);
                }

                transform.position = srcKartTrans_.localPosition;
                transform.localRotation = srcKartTrans_.localRotation;

                SetEnableItemObject(ItemObject.TURNUP, true);

                StartCoroutine(Fly());
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private bool IsEndOfAnimation(ItemObject obj)
    {
        GameObject o = itemObjects_[(int)obj];
        if (o == null)
            return true;

        if (!o.activeSelf)
            return true;

        if (o.animation == null)
            return true;

        if (o.animation.isPlaying == false)
            return true;

        return false;
    }

    /// <summary>
    /// Matches each direct child's name against the phase names, whose order follows ItemObject,
    /// and stores the child in that slot; children with other names are ignored.
    /// </summary>
    protected override void ObjectSetting()
    {

        string[] s = {"turnup", "click", "lose", "succeed"};
        foreach (Transform tr in transform)
        {
            int i = 0;
            for (i = 0; i < (int) ItemObject.SIZE; i++)
            {
                if (s[i] == tr.name)
                {
                    itemObjects_[i] = tr.gameObject;
                    break;
                }
            }
        }
    }
    private void OnClick()
    {
        click = true;
    }

    /// <summary>
    /// Removes both handlers so the events stop calling into a destroyed item.
    /// </summary>
    private void OnDestroy()
    {
        EventSystem.ItemClickCountEvent -= OnClick;
        EventSystem.TeamWorkClickEvent -= OnNetClick;
    }

    /// <summary>
    /// Network clicks for other karts are ignored; the item type is not checked.
    /// </summary>
    private void OnNetClick(GameItem item, int index)
    {
        if(targetKartIndex_ == index)
        {
            click = true;
        }
    }
    /// <summary>
    /// Enabling also restarts every child animation and particle system, so each phase plays from
    /// the start; disabling only hides the object. The slot must already have been filled by
    /// ObjectSetting.
    /// </summary>
    private void SetEnableItemObject(ItemObject obj, bool isEnable)
    {
        itemObjects_[(int)obj].SetActive(isEnable);

        if (isEnable)
        {
            foreach (Animation animation in itemObjects_[(int)obj].GetComponentsInChildren<Animation>())
            {
                animation.Play();
            }

            foreach (ParticleSystem p in itemObjects_[(int)obj].GetComponentsInChildren<ParticleSystem>())
            {
                p.Play();
            }
        }
    }

    /// <summary>
    /// Copies the main camera's rotation every frame so the item always faces the view.
    /// </summary>
    private void Update()
    {
        transform.rotation = Camera.main.transform.rotation;
    }
}
