/*
 * Loads the next stage scene additively once this object starts, after setting the kart stage and
 * background music from GameLoadingStageStaticVariable.
 */
using UnityEngine;
using System.Collections;

public class BetweenSceneStage : MonoBehaviourEx
{
	#region SIGLETON_REGION

	public static BetweenSceneStage instance_ = null;
	public static BetweenSceneStage Instance {
		get {
			return BetweenSceneStage.instance_;
		}
		set {
			BetweenSceneStage.instance_ = value;
		}
	}

	#endregion SIGLETON_REGION
	
	void Awake()
	{
		// The most recently woken instance replaces the static one.
		Instance = this;
	}
	
	IEnumerator LoadNextStage(){
		KartManager.Instance.parameter_.Stage = (StageType)GameLoadingStageStaticVariable.prevStage_;
		KartManager.Instance.parameter_.Stage = (StageType)GameLoadingStageStaticVariable.nextStage_;

		StageController.Instance.SetBgm(KartManager.Instance.parameter_.Stage);
		// Additive loading keeps the current scene; the coroutine resumes once the scene named for
		// the stage index has loaded.
		yield return Application.LoadLevelAdditiveAsync(KartDefine.STAGE_SCNE_NAME[(int)GameLoadingStageStaticVariable.nextStage_]);
	}
	
	// Use this for initialization
	protected void Start () {
		StartCoroutine(LoadNextStage());
	}
}
