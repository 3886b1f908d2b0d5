/*
 * On first launch only, classifies the device from the Android total-memory value, stores the
 * level in PlayerPrefs under exFixedScreenDPIstate and applies it as the Unity quality level. The
 * object is kept across scene loads.
 */
using UnityEngine;
using static iOSEvent;
public class DeviceLevelManager : MonoBehaviour
{
		private const float RATE = 1000.0f; //单位数值
		private static DeviceLevelManager _instace; //单例对象

		private DeviceLevel _level = DeviceLevel.None; //手机等级
		#region 方法机集合

		//设置机器级别
		private void setDeviceLevel ()
		{
				//判断开启性能
				float cpu_max_freq = long.Parse (Androidsdk.getMaxCpuFreq ()) / Mathf.Pow (RATE, 2);
				// The raw value is divided by 1,000,000, so 512,000,000 gives 512 and Low, while
				// 2,000,000,000 gives 2000 and High.
				float systme_memery_size = long.Parse (Androidsdk.getTotalMemory ()) / Mathf.Pow (RATE, 2);
				if (systme_memery_size < 600) {
						this._level = DeviceLevel.Low;
				} else {
						this._level = DeviceLevel.High;
				}
			
		}
		//判断该手机是否第一次进入游戏
	void Awake(){
		DontDestroyOnLoad(this.gameObject);
		if(PlayerPrefs.GetInt("exFixedScreenDPIstate",-1) == -1)//判断并且在本地设置手机级别为设备最高分辨率或者低分辨率
		{
			this.setDeviceLevel();
			PlayerPrefs.SetInt("exFixedScreenDPIstate",(int)this._level);
			QualitySettings.SetQualityLevel((int)this._level);
		}
	}
		#endregion

		#region 访问器

		//外部系统或者UI访问属性
		public DeviceLevelManager Instance {
				get {
						if (_instace == null) {
								_instace = this;
						}
						return _instace;
				}
		}

		#endregion
}
