/*
 * Moves a network-driven kart by steering it along the course's pass planes toward the state
 * reported in the latest packet. When a new packet arrives, basicAction extrapolates the packet's
 * pose by the elapsed sync time, snaps the body if it has drifted far, copies lap and plane
 * progress, picks a catch-up speed and aims at a point ahead on the course through computeNextPos.
 * Between packets it re-aims only when the kart crosses a new plane. The stored velocity fades
 * once packets stop arriving, and each tick it is applied as a horizontal velocity change.
 */
using UnityEngine;

public class GoNagivationNetKart : GoNetKart
{

    /// <summary>
    /// Sideways offset from a plane's center, copied from the packet and used by computeNextPos and
    /// GetNextRate.
    /// </summary>
    private float nextDistance;
    private Vector3 predictPos;
    private Quaternion predictRot;
    private float timeDif;
    private NetGameStage ns;


    private Vector3 currentVelocity_ = Vector3.zero;
    private Vector3 refinedVelocity_ = Vector3.zero;
    private Vector3 nextPos = Vector3.zero;
    private Vector3 nextForward = Vector3.zero;

    /// <summary>
    /// Plane for which the between-packet re-aim last ran, so it runs once per plane crossed.
    /// </summary>
    private int lastSetPlane_ = -1;
    /// <summary>
    /// Kept between packets so that a re-aim on a plane crossing reuses the last chosen speed.
    /// </summary>
    private float speed_ = 1.0f;

    public override void basicAction(float tick)
    {
        if (currPacket_ == null)
        {
            return;
        }

        if (!IsValidIndex(KartManager.Instance.goCourse_.sectionInfo_, currPacket_.slot_))
        {
            return;
        }

        int lastp = KartManager.Instance.goCourse_.sectionInfo_[currPacket_.slot_].latestPassingPlane_;

        // -1 means no plane passed yet, so plane 0 is used instead.
        if (lastp == -1) 
            lastp = 0;


        if (newPacket_)
        {
            // Negative gaps are clamped so prediction never runs backward.
            timeDif = NS.GetSyncTime() - currPacket_.tick_;
            timeDif = Mathf.Max(0, timeDif);

            predictPos = currPacket_.position_ + timeDif * currPacket_.velocity_;
            // Rotation is extrapolated by adding angular velocity times the elapsed time to the
            // Euler angles.
            predictRot = Quaternion.Euler(currPacket_.rotation_.eulerAngles + timeDif * currPacket_.angularVelocity_);

            Net_rotation_ = predictRot;

            Vector3 delta = predictPos - m_kart.rigidbody.position;
            // Beyond 100 units the kart is placed at the packet's raw position, not the predicted
            // one, and the course progress is copied from the packet.
            if (delta.magnitude > 100)
            {
                m_kart.rigidbody.position = currPacket_.position_;

                KartManager.Instance.goCourse_.sectionInfo_[currPacket_.slot_].latestPassingPlane_ = currPacket_.lastplane_;
                KartManager.Instance.goCourse_.sectionInfo_[currPacket_.slot_].lastCorrectDirectionPassingPlane_ = currPacket_.lastCorrectDirectionplane_;

                // The lap time is written only when the lap differs and lapTime_ has index lap-1,
                // for example lap 3 writes lapTime_[2].
                if (KartManager.Instance.goCourse_.sectionInfo_[currPacket_.slot_].lap_ != currPacket_.lap &&
                    IsValidIndex(KartManager.Instance.goCourse_.sectionInfo_[currPacket_.slot_].lapTime_, currPacket_.lap - 1))
                {
                    KartManager.Instance.goCourse_.sectionInfo_[currPacket_.slot_].lap_ = currPacket_.lap;
                    int next = KartManager.Instance.goCourse_.sectionInfo_[currPacket_.slot_].lap_;

                    KartManager.Instance.goCourse_.sectionInfo_[currPacket_.slot_].lapTime_[next-1] = currPacket_.time;
                }
            }

            nextDistance = currPacket_.nextDistance_;

            // The local kart is ahead of the packet by planes, so it slows: two planes ahead gives
            // 0.9-0.1=0.8 of the packet speed, and ten ahead gives 0.4, which is raised to the 0.5
            // floor.
            if (lastp > currPacket_.lastplane_)
            {
                speed_ = 0.9f - (lastp - currPacket_.lastplane_) * 0.05f;
                if (speed_ < 0.5f) speed_ = 0.5f;
                speed_ *= currPacket_.velocity_.magnitude;
            }
            else if (lastp < currPacket_.lastplane_)
            {
                // It is behind, so it speeds up: two planes behind gives 1.1+0.2=1.3, capped at
                // 2.0 of the packet speed.
                speed_ = 1.1f + (currPacket_.lastplane_ - lastp) * 0.1f;
                if (speed_ >= 2.0f) speed_ = 2.0f;
                speed_ *= currPacket_.velocity_.magnitude;
            }
            else
            {
                speed_ = currPacket_.velocity_.magnitude;
            }

            if (speed_ >= 150f) speed_ = 150f;

            newPacket_ = false;

            // A look-ahead of up to 10 straight planes on a new packet, against 1 when re-aiming
            // between packets.
            computeNextPos(m_kart.rigidbody.transform.position, lastp, 10);

            // Aim at a point 10 units past nextPos along the course direction, flattened to the
            // horizontal plane.
            Vector3 v = nextPos + 10 * nextForward - (m_kart.rigidbody.transform.position);
            v.y = 0;
            v.Normalize();

            currentVelocity_ = v * speed_;
        }
        else if (lastp != lastSetPlane_)
        {
            lastSetPlane_ = lastp;
            nextDistance = currPacket_.nextDistance_;
            computeNextPos(m_kart.rigidbody.transform.position, lastp, 1);

            Vector3 v = nextPos + 10 * nextForward - (m_kart.rigidbody.transform.position);
            v.y = 0;
            v.Normalize();

            currentVelocity_ = v * speed_;

            // A zero vector gives no direction for LookRotation, so the kart keeps its current
            // facing.
            if (currentVelocity_.magnitude == 0)
                Net_rotation_ = Quaternion.LookRotation(m_kart.transform.forward, Vector3.up);
            else
                Net_rotation_ = Quaternion.LookRotation(currentVelocity_.normalized, Vector3.up);
        }

        // With e seconds since the last receive, t = 1+(3-e)/5: up to 3 s t is 1, at 5.5 s it is
        // 0.5, and from 8 s it is 0. The factor is applied to the stored field each tick, so the
        // slowdown compounds.
        float t = Mathf.Clamp01(1 + (lastReceiveTime_ - Time.time + 3) / 5f);
        currentVelocity_ = currentVelocity_ * t;

        if (!Forcing)
        {
            // Only the horizontal difference is changed, leaving gravity and jumps to the vertical
            // component.
            Vector3 tv = currentVelocity_ - m_kart.rigidbody.velocity;
            tv.y = 0;


            m_kart.rigidbody.AddForce(tv, ForceMode.VelocityChange);
            m_kart.rigidbody.angularVelocity = Vector3.zero;
            apply_ = true;

            // Adds extra downward force of 49 times the mass on each tick.
            m_kart.rigidbody.AddForce(new Vector3(0, -49 * m_kart.rigidbody.mass, 0));
            velocity_ = m_kart.rigidbody.velocity;
        }
    }

    /// <summary>
    /// Walks the main chain of next planes from lastp, which needs three consecutive valid planes.
    /// It advances up to d times while the course stays within 5 degrees of straight, comparing
    /// against both the previous segment and the first direction. It then sets nextPos beside the
    /// reached plane's center at the kart's height, and nextForward along the next segment. If the
    /// chain breaks early, both fields keep their previous values.
    /// </summary>
    private void computeNextPos(Vector3 pos, int lastp, int d)
    {
        int lastpIndex = KartManager.Instance.goCourse_.GetMainNextPlane(lastp);
        if (lastpIndex != -1)
        {
            PassPlane lp = KartManager.Instance.goCourse_.passPlane_[lastpIndex];

            if (lp != null)
            {
                int nextpIndex = KartManager.Instance.goCourse_.GetMainNextPlane(lastpIndex);
                if (nextpIndex != -1)
                {
                    PassPlane np = KartManager.Instance.goCourse_.passPlane_[nextpIndex];
                    if (np != null)
                    {
                        int n2ndpIndex = KartManager.Instance.goCourse_.GetMainNextPlane(nextpIndex);
                        if (n2ndpIndex != -1)
                        {
                            PassPlane n2ndp = KartManager.Instance.goCourse_.passPlane_[n2ndpIndex];
                            if (n2ndp != null)
                            {
                                Vector3 dir = (np.centerPos_ - lp.centerPos_);
                                dir.Normalize();

                                for (int i = 0; i < d; i++)
                                {
                                    if (lp == null || np == null || n2ndp == null)
                                        break;
                                    Vector3 dir1 = np.centerPos_ - lp.centerPos_;
                                    dir1.y = 0;
                                    dir1.Normalize();

                                    Vector3 dir2 = n2ndp.centerPos_ - np.centerPos_;
                                    dir2.y = 0;
                                    dir2.Normalize();

                                    float angle1 = Vector3.Angle(dir1, dir2);
                                    float angle2 = Vector3.Angle(dir, dir2);

                                    if (angle1 > 5 || angle2 > 5) break;

                                    n2ndpIndex = KartManager.Instance.goCourse_.GetMainNextPlane(n2ndpIndex);
                                    if (n2ndpIndex == -1) break;

                                    lp = np;
                                    np = n2ndp;
                                    n2ndp = KartManager.Instance.goCourse_.passPlane_[n2ndpIndex];
                                }

                                if (lp != null && np != null)
                                {
                                    Vector3 side = Vector3.Cross(lp.normal_, Vector3.up);
                                    side.y = 0;
                                    side.Normalize();

                                    nextPos = lp.centerPos_ - side * nextDistance;
                                    nextPos.y = pos.y;

                                    nextForward = np.centerPos_ - lp.centerPos_;
                                    nextForward.Normalize();
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns nextDistance divided by the length of the latest passed plane. It returns 0 when
    /// there is no manager, packet or valid slot, or when the plane index is 0 or out of range.
    /// </summary>
    public float GetNextRate()
    {
        if (KartManager.Instance != null && currPacket_ != null &&
            IsValidIndex(KartManager.Instance.goCourse_.sectionInfo_, currPacket_.slot_))
        {
            int np = KartManager.Instance.goCourse_.sectionInfo_[currPacket_.slot_].latestPassingPlane_;

            if (np > 0 && np < KartManager.Instance.goCourse_.passPlane_.Length)
            {
                return nextDistance / KartManager.Instance.goCourse_.passPlane_[np].length;
            }
        }

        return 0;
    }

    public override void ResetForRestarting()
    {
        base.ResetForRestarting();
    }

    /// <summary>
    /// Resets the body to the packet's position and velocity, so currPacket_ must be set before
    /// this is called.
    /// </summary>
    public override void Respawn()
    {
        m_kart.rigidbody.position = currPacket_.position_;
        m_kart.rigidbody.AddForce(currPacket_.velocity_ - m_kart.rigidbody.velocity, ForceMode.VelocityChange);
    }

    /// <summary>
    /// Null-safe bounds check that is used before indexing the course lists.
    /// </summary>
    private static bool IsValidIndex(System.Collections.ICollection items, int index)
    {
        return items != null && index >= 0 && index < items.Count;
    }

    private NetGameStage NS
    {
        // Cached on first use, and the cast throws if the current stage is not a NetGameStage.
        get { if (ns == null) { ns = (NetGameStage)RushNetworkManager.Inst.stage_; } return ns; }
    }
}
