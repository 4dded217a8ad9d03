namespace Assets.Code.Model.Proto
{
	public enum PlatformEnumProto
	{
		/// <summary>
		/// An unset platform reads as ANDROID because that member is 0.
		/// </summary>
		ANDROID = 0,
		IOS = 1,
		WEBGL = 2,
	}
}
