namespace Assets.Code.Model.Duels
{
	public class DuelShowLureLevelABOptionsModel : DuelABModelPart
	{
		protected override string GetFieldName()
		{
			// The key of this A/B part; changing it changes which field it reads.
			return "duelShowLureLevel";
		}
	}
}
