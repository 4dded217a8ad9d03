namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// Declares no members, so every value, including 0, is an unnamed integer.
	/// </summary>
	public enum QuestGoalTypeEnumProto
	{
	}
}
