using Zenject;

namespace RagnaCycle.TutorialSignal
{
	/// <summary>The colony's landing sequence ended.</summary>
	public class ColonyIntroOverSignal : Signal<ColonyIntroOverSignal> { }

	/// <summary>The main screen is ready for the tutorial.</summary>
	public class MainMenuReadySignal : Signal<MainMenuReadySignal> { }

	/// <summary>A construction was confirmed.</summary>
	public class OnValidateTurretConstruction : Signal<OnValidateTurretConstruction> { }
}

namespace RagnaCycle.TutorialSignal
{
	/// <summary>Passes the tutorial's current step.</summary>
	public class ByPassCurrentTutorial : Signal<ByPassCurrentTutorial> { }
}
