using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// What the device the game runs on tells about itself.
	/// </summary>
	public class NativeManager : AbstractGameManager
	{
		/// <summary>
		/// The id the device logs in with.
		/// </summary>
		public string GetAuthId()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}

		/// <summary>
		/// The device's operating system, named as the platforms are named elsewhere ("android", "ios", "linux", ...).
		/// </summary>
		public string OperatingSystemType
		{
			get { return PlatformCapabilities.GetAssetBundlePlatformPrefix(Application.platform); }
		}

		/// <summary>
		/// The platform the server knows the device by: iOS and WebGL are themselves, any other device is taken as Android.
		/// </summary>
		public PlatformEnumProto Platform
		{
			get
			{
				switch (Application.platform)
				{
					case RuntimePlatform.IPhonePlayer:
						return PlatformEnumProto.IOS;
					case RuntimePlatform.WebGLPlayer:
						return PlatformEnumProto.WEBGL;
					default:
						return PlatformEnumProto.ANDROID;
				}
			}
		}
	}
}
