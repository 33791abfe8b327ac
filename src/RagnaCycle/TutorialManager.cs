using System.Collections.Generic;
using UnityEngine;

namespace RagnaCycle
{
	/// <summary>
	/// The first-time user experience: its steps, from the data file, and the player's progress through them,
	/// from the login answer.
	/// </summary>
	public class TutorialManager
	{
		private readonly List<string> steps;

		public TutorialManager(GameDataModel gameDataModel, TutorialSignal.ByPassCurrentTutorial byPassCurrentTutorial)
		{
			steps = gameDataModel.TutorialSteps;
			byPassCurrentTutorial += () => CompleteStep(IsTutorialInProgress() ? steps[Step] : null);
		}

		public int Step { get; set; }

		/// <summary>Whether the tutorial lets the shield's timer show.</summary>
		public bool ShowShieldTime { get; set; }

		public bool IsTutorialInProgress()
		{
			return Step < steps.Count;
		}

		/// <summary>Passes the current step when it is the one named.</summary>
		public void CompleteStep(string step)
		{
			if (IsTutorialInProgress() && steps[Step] == step)
			{
				Debug.Log("[tutorial] step " + step + " done");
				Step++;
			}
		}
	}
}
