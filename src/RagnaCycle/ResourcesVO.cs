/*
 * Holds one amount per currency, padding short input with zeros so that indexing by any
 * ResourceType works.
 */
using System.Collections.Generic;

namespace RagnaCycle
{
	/// <summary>
	/// One amount per currency, indexed by ResourceType.
	/// </summary>
	public class ResourcesVO
	{
		public ResourcesVO(IEnumerable<int> resources)
		{
			Resources = new List<int>(resources);
			// For example, the input {5, 3} becomes {5, 3, 0, 0}.
			while (Resources.Count < (int)ResourceType.NumberOfResources)
			{
				Resources.Add(0);
			}
		}

		public List<int> Resources { get; private set; }

		public int Get(ResourceType type)
		{
			return Resources[(int)type];
		}
	}
}
