/*
 * Reads the duelShowBonusesInfo option as a boolean through DuelABModelPart.
 */
namespace Assets.Code.Model.Duels
{
  public class DuelBonusABOptionsModel : DuelABModelPart
  {
    protected override string GetFieldName()
    {
      return "duelShowBonusesInfo";
    }
  }
}
