/*
 * Reads a boolean option for a duel once Setup runs. The option's field name comes from the
 * subclass.
 */
using Assets.Code.Model.Content;

namespace Assets.Code.Model.Duels
{
  public abstract class DuelABModelPart : DuelModelPart
  {
    public bool Value { get; private set; }

    public override void Setup(Game game, ContentModel content, DuelModel duel)
    {
      base.Setup(game, content, duel);
      Value = GetValueABOption();
    }

    private bool GetValueABOption()
    {
      var value = false;
      // If the text does not parse, for example "1", Value stays false; "true" in any case parses.
      bool.TryParse(Content.GetAbOption(GetFieldName(), "false"), out value);
      return value;
    }

    protected abstract string GetFieldName();
  }
}
