using UnityEngine;

/// <summary>
/// As a struct it is copied on assignment, so Initialize on a copy leaves the original untouched.
/// </summary>
public struct CollisionState
{
    /// <summary>
    /// 충돌 타고 있는 중.
    /// </summary>
    public bool kartCollide;

    /// <summary>
    /// 충돌 타고 있는 중 내가 밀릴때 달라지는 킬로속도.
    /// </summary>
    public float kartCollideVel;

    /// <summary>
    /// 충돌 타고 갈때 자신이 세다.
    /// </summary>
    public bool kartCollideDominant;

    /// <summary>
    /// 뒤에서 차일 경우
    /// </summary>
    public bool shock;

    public float shockVel;

    /// <summary>
    /// 앞에 상대카트가 가로막고 있어서 앞으로 갈 수 없음.
    /// </summary>
    public bool hop;

    public float unmovingTime;

    /// <summary>
    /// Every field except shockVel is reset.
    /// </summary>
    public void Initialize()
    {
        this.kartCollide = false;
        this.kartCollideVel = 0.0f;
        this.kartCollideDominant = false;
        this.shock = false;
        this.hop = false;
        this.unmovingTime = 0f;
    }
}
