/*
 * Shows a character model on the strength screen through a camera that renders into a texture, and
 * plays the model's animations. SetCharacter has to run first: it finds the camera and builds the
 * model, and SetTargetTex, ShowCharacter and the animation calls all depend on that. Every
 * PlayAnimation call reschedules a random special idle, which Update triggers once its time has
 * passed. While the component is enabled it listens for successful strengthening and plays the
 * strengthen animation.
 */
using UnityEngine;
using FiaCS;

public class StrengthModelManager : MonoBehaviour {
    
    enum ROLE_ANI
    {
        STRENGTH,
        IDLE,
        IDLE_1,
        IDLE_2
    }

#region Define variable
	/// <summary>
	/// Index of the character currently built; -1 until SetCharacter has been called.
	/// </summary>
	private int m_CurChar = -1;
	private Camera m_Camera;
	public GameObject m_CharModel;
	private string m_CameraObjName = "StrengthRoleCamera";
	private string m_RoleParentName = "StrengthRoleCamera/root";
	private Animation m_RoleAnimation;
	/// <summary>
	/// Time.time at which Update plays a special idle; 0 means none is scheduled.
	/// </summary>
	private float m_fShowSpecIdleTime = 0;
#endregion

#region Singleton
	public static StrengthModelManager Instance
	{
		get
		{
			// Searches for the object by name on every access and returns null when the object is
			// absent; the component is added only when the object does not already have one.
			GameObject obj = GameObject.Find("Logic_Manager");
			
			if(null == obj) return null;
			
			if(null == obj.GetComponent<StrengthModelManager>())
				return obj.AddComponent<StrengthModelManager>();
			else
				return obj.GetComponent<StrengthModelManager>();
		}
	}
#endregion

    #region FrameWork

    void OnEnable()
    {
        RegisterEvents();
    }

    void OnDisable()
    {
        // The camera is turned off before the event handler is removed, so a hidden screen stops
        // rendering the model.
        HideCharacter();
        UnRegisterEvents();
    }

    void Update()
    {
        // ShowSpecIdle calls PlayAnimation, which moves m_fShowSpecIdleTime forward again, so
        // special idles keep repeating while the component is enabled.
        if(m_fShowSpecIdleTime != 0 && Time.time > m_fShowSpecIdleTime)
        {
            ShowSpecIdle();
        }
    }

    #endregion

    // Strength Succeed
    void OnStrengthSucceed()
    {
        Strength();
    }

    void RegisterEvents()
    {
        Core.EventSystem.OnStrengthSucceed += OnStrengthSucceed;
    }

    void ResetSpecIdleTime()
    {
        // Uses the int overload of Random.Range, whose upper bound is excluded, so the delay is a
        // whole 5 to 9 seconds.
        m_fShowSpecIdleTime = Time.time + Random.Range(5, 10);
    }

    void UnRegisterEvents()
    {
        Core.EventSystem.OnStrengthSucceed -= OnStrengthSucceed;
    }
    /// <summary>
    /// Create character model
    /// </summary>
    /// <param name="CharacterIdx"></param>
	public void SetCharacter(int CharacterIdx)
	{
        // A model for the same index is destroyed and built again. When the previous index is
        // positive, the old model is destroyed as well.
        if (m_CurChar == CharacterIdx)
        {
            GameObject.Destroy(m_CharModel);
            m_CharModel = null;
        }
        if (m_CurChar > 0)
        {
            GameObject.Destroy(m_CharModel);
        }
        m_CurChar = CharacterIdx;

        // m_CurChar is already updated at this point; if the camera object or its Camera is
        // missing, no model is built.
        GameObject cameraObj = GameObject.Find(m_CameraObjName);
        if (null != cameraObj)
        {
            m_Camera = cameraObj.GetComponent<Camera>();

            if (null != m_Camera)
            {
                m_CharModel = FiaUtil.GenerateCharacter(CharacterIdx);

                if (null != m_CharModel)
                {
                    // The model is placed at the origin of the root under the camera, with unit
                    // scale and no rotation, so the scene layout decides how it is framed.
                    Transform parent = GameObject.Find(m_RoleParentName).transform;
                    m_CharModel.transform.parent = parent;
                    m_CharModel.transform.localPosition = Vector3.zero;
                    m_CharModel.transform.localScale = Vector3.one;
                    m_CharModel.transform.localRotation = Quaternion.identity;
                    m_CharModel.SetActive(true);

                    m_RoleAnimation = m_CharModel.GetComponent<Animation>();
                    // An Animation component is added when the generated model lacks one, so
                    // PlayRoleAnimation always gets a component to play on.
                    if (null == m_RoleAnimation)
                    {
                        m_RoleAnimation = m_CharModel.AddComponent<Animation>();
                    }

                    PlayAnimation(ROLE_ANIMATION.STAND_IDLE1, true, true);
                }
            }
        }
	}

/// <summary>
/// Set RenderTexture to Camera
/// </summary>
/// <param name="texture"></param>
    public void SetTargetTex(ref RenderTexture texture)
    {
        // A null texture disables the camera but keeps its previous target; in both cases
        // ResetAspect recalculates the aspect ratio.
        if (null != m_Camera)
        {
            if (null != texture)
            {
                m_Camera.targetTexture = texture;
            }
            else
            {
                m_Camera.enabled = false;
            }

            m_Camera.ResetAspect();
        }
    }

    // Show role in the current camera texture
    public bool ShowCharacter()
    {
        // The camera is enabled only when a target texture is set; the return value reports
        // whether the camera was enabled.
        if (null != m_Camera && null != m_Camera.targetTexture)
        {
            m_Camera.enabled = true;
            return true;
        }
        else if(null == m_Camera)
        {
        }

        return false;
    }

    public void HideCharacter()
    {
        if (null != m_Camera)
        {
            m_Camera.enabled = false;
        }
    }

    public void SpecialIdle1()
    {
        // The one-shot idle starts at once and the looping idle is queued after it, because now is
        // false.
        PlayAnimation(ROLE_ANIMATION.STAND_IDLE2, false, true);
        PlayAnimation(ROLE_ANIMATION.STAND_IDLE1, true, false);
    }

    public void SpecialIdle2()
    {
        PlayAnimation(ROLE_ANIMATION.STAND_IDLE3, false, true);
        PlayAnimation(ROLE_ANIMATION.STAND_IDLE1, true, false);
    }

    public void Strength()
    {
        PlayAnimation(ROLE_ANIMATION.STRENGTHEN, false, true);
        PlayAnimation(ROLE_ANIMATION.STAND_IDLE1, true, false);
    }

    public void Idle()
    {
        PlayAnimation(ROLE_ANIMATION.STAND_IDLE1, true, false);
    }

    void ShowSpecIdle()
    {
        // Random.Range(0, 2) returns 0 or 1, so each special idle has an even chance.
        if (Random.Range(0, 2) == 0)
        {
            SpecialIdle1();
        }
        else
        {
            SpecialIdle2();
        }
    }

    public void ShowStrenthAnim()
    {
        
    }

    #region Play animation methods
    public void PlayAnimation(ROLE_ANIMATION anim)
    {
        PlayAnimation(anim, false, true);
    }

    public void PlayAnimation(ROLE_ANIMATION anim, bool loop, bool now)
    {
        // Every animation, including the strengthen one, pushes the next special idle back by 5 to
        // 9 seconds.
        AnimResManager.Instance.PlayRoleAnimation(m_RoleAnimation, anim, loop, now);
        ResetSpecIdleTime();
    }
    #endregion

    #region private method for variable
    private int m_Layer { get { return LayerMask.NameToLayer("character"); } }
    #endregion
}
