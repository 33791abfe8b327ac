using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The home screen's button buying the quests' crate.
	/// </summary>
	public class QuestCrateButton : MonoBehaviour
	{
		[Inject] private ClaimQuestCrateCommand claimQuestCrateCommand;

		public void OnClick()
		{
			claimQuestCrateCommand.Fire();
		}
	}
}
