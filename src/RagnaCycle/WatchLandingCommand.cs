using System;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The tutorial's step of watching the colony's first landing is done; the callback, when given, follows.
	/// </summary>
	public class WatchLandingCommand : Command<Action>
	{
		[Inject] private TutorialManager tutorialManager;

		protected override void Execute(Action onDone)
		{
			tutorialManager.CompleteStep("WatchLanding");
			if (onDone != null)
			{
				onDone();
			}
		}
	}
}
