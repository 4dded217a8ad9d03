using Assets.Code.Model.Player;

namespace Assets.Code.View.Elements
{
    /// <summary>
    /// A player as others see them.
    /// </summary>
    public class PlayerElement : SetupableElement<PlayerProfileModel>
    {
    }
}
