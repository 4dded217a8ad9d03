/*
 * Wraps a buff as a BUFF pack element and copies the buff's Type once, at construction.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item.Buff;

namespace Assets.Code.Model.Content.Reward
{
	public class BuffPackElementContentModel : PackElementContentModel
	{
		public BuffPackElementContentModel(BuffContentModel buff) : base(buff)
		{
			BuffType = buff.Type;
		}

		public override PackElementType Type => PackElementType.BUFF;
		public BuffType BuffType { get; private set; }
	}
}
