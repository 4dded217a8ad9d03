/*
 * Pairs a pack element with a min/max amount and a table of named float parameters. Its CompareTo
 * passes the comparison to the wrapped element, which is what List.Sort uses when pack lists are
 * ordered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Reward
{
	public class PackAmountElementContentModel : IComparable
	{
		public PackAmountElementContentModel(PackElementContentModel packElementModel, MinMaxMsg amount, PackElementMsg msg)
		{
			Pack = packElementModel;
			Amount = new MinMaxModel(amount);
			if (msg != null && msg.packParameters != null)
			{
				// ToDictionary throws ArgumentException when two parameters share an id. A null
				// message or a null parameter list gives an empty table instead.
				Parameters = msg.packParameters.ToDictionary(m => m.id, m => m.value);
			}
			else
			{
				Parameters = new Dictionary<string, float>();
			}
		}

		/// <summary>
		/// Gives a fixed amount: for example, 5 becomes min 5, max 5.
		/// </summary>
		public PackAmountElementContentModel(PackElementContentModel packElementModel, int amount, PackElementMsg msg) 
			: this(packElementModel, new MinMaxMsg {min = amount, max = amount}, msg)
		{
		}

		/// <summary>
		/// Throws for anything that is not a PackAmountElementContentModel, so mixed lists cannot
		/// be sorted.
		/// </summary>
		public int CompareTo(object other)
		{
			if (other is PackAmountElementContentModel)
			{
				return Pack.CompareTo((other as PackAmountElementContentModel).Pack);
			}
			throw new ArgumentException("Object is not a PackAmountElementContentModel");
		}

		public string PackId { get { return Pack.Id; } }
		public MinMaxModel Amount { get; private set; }
		public PackElementContentModel Pack { get; private set; }
		public string TranslationId { get { return Pack.TranslationId; } }
		public Dictionary<string, float> Parameters { get; private set; }
	}
}
