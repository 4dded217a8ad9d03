namespace Assets.Code.Model
{
    /// <summary>
    /// A league as the rank info window lists it.
    /// </summary>
    public class RankInfoEntryModel
    {
    }
}
