using System.Collections.Generic;
using Zendenor;

namespace RagnaCycle
{
	/// <summary>
	/// The rows of one table of the data file, found by id.
	/// </summary>
	public class DataModel<T> : List<T> where T : IIdentifiableVO
	{
		public T Get(int id)
		{
			return Find(row => row.Id == id);
		}
	}
}
