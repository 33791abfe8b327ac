/*
 * Pairs a kind of building with a level; the id, type and cost are read from the kind on each
 * access, so a null template makes them throw.
 */
namespace RagnaCycle
{
	/// <summary>
	/// A building of a given kind and level.
	/// </summary>
	public class BuildingVO
	{
		public BuildingVO(BuildingTemplateVO buildingTemplate, int level)
		{
			BuildingTemplate = buildingTemplate;
			Level = level;
		}

		public BuildingTemplateVO BuildingTemplate { get; private set; }

		public int BuildingTemplateId { get { return BuildingTemplate.Id; } }

		public int Level { get; private set; }

		public BuildingType Type { get { return BuildingTemplate.Type; } }

		public ResourcesVO Cost { get { return BuildingTemplate.Cost; } }
	}
}
