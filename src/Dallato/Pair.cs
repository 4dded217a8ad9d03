/*
 * Serializable value type holding two public values, of types T and U.
 */
using System;

namespace Dallato
{
	[Serializable]
	public struct Pair<T,U>
	{
		public T st;
		public U nd;

		public Pair(T s, U n)
		{
			st = s;
			nd = n;
		}
	}
}
