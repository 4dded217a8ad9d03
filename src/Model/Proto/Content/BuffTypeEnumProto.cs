namespace Assets.Code.Model.Proto.Content
{
	public enum BuffTypeEnumProto
	{
		/// <summary>
		/// SONAR is 0, so an unset type field also reads as SONAR.
		/// </summary>
		SONAR = 0,
	}
}
