/*
 * Registers the game-wide objects in the Zenject container so that every class injected from it
 * shares one instance of each. The server client, the inspector-assigned asset and audio objects
 * and the analytics target list are made outside the container and bound as given. The models,
 * managers, signals and commands are built by the container when first requested, then reused.
 */
using System.Collections.Generic;
using GameServer;
using UnityEngine;
using Zendenor;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The bindings kept for the whole game: the server connection, the models, the signals and the
	/// managers.
	/// </summary>
	public class ProjectInstaller : MonoInstaller
	{
		[SerializeField] private AssetResources assetResources;
		[SerializeField] private AudioManager audioManager;

		public override void InstallBindings()
		{
			Container.Bind<Server>().FromInstance(new Server());
			Container.Bind<AssetResources>().FromInstance(assetResources);
			Container.Bind<AudioManager>().FromInstance(audioManager);
			Container.Bind<GlobalResourcesManager>().AsSingle();

			Container.Bind<GameDataModel>().AsSingle();
			Container.Bind<PlayerModel>().AsSingle();
			// Binding the interfaces as well lets the container resolve ServerModel as ITickable,
			// which is how Zenject finds it to call Tick each frame.
			Container.BindInterfacesAndSelfTo<ServerModel>().AsSingle();
			Container.Bind<ResourcesModel<ResourcesVO>>().AsSingle();
			Container.Bind<HeroModel>().AsSingle();
			Container.Bind<QuestModel>().AsSingle();
			Container.Bind<MapModel>().AsSingle();
			Container.Bind<GameManager>().AsSingle();
			Container.Bind<BattleModel>().AsSingle();
			Container.Bind<TutorialManager>().AsSingle();

			// Each signal is one shared instance, so a Fire from one class reaches handlers added
			// through any other injection of that signal type.
			Container.Bind<ModelSignal.ResourcesModelResourcesUpdatedSignal>().AsSingle();
			Container.Bind<ModelSignal.PlayerModelInitializedSignal>().AsSingle();
			Container.Bind<ModelSignal.MapModelSlotCreateSlotSignal>().AsSingle();
			Container.Bind<TutorialSignal.ColonyIntroOverSignal>().AsSingle();
			Container.Bind<TutorialSignal.MainMenuReadySignal>().AsSingle();
			Container.Bind<TutorialSignal.OnValidateTurretConstruction>().AsSingle();
			Container.Bind<TutorialSignal.ByPassCurrentTutorial>().AsSingle();
			Container.Bind<ModelSignal.ServerModelReadySignal>().AsSingle();
			Container.Bind<ModelSignal.MothershipChangedSignal>().AsSingle();
			Container.Bind<UISignal.ShowNewStandingSignal>().AsSingle();
			Container.Bind<BattleSignal.UpdateHeroInvincibilitySignal>().AsSingle();
			Container.Bind<BattleSignal.UpdateOffensiveMinionInvincibilitySignal>().AsSingle();
			Container.Bind<BattleSignal.UpdateDefensiveMinionInvincibilitySignal>().AsSingle();
			Container.Bind<BattleSignal.UpdateBuildingInvincibilitySignal>().AsSingle();
			Container.Bind<BattleSignal.UpdateTimerSignal>().AsSingle();

			// Whatever injects this list type gets this one list, holding a single Unity Analytics
			// target.
			Container.Bind<List<IAnalyticsTarget>>().FromInstance(new List<IAnalyticsTarget> { new UnityAnalyticsTarget() });
			Container.Bind<IAnalyticsManager>().To<RagnaAnalyticsManager>().AsSingle();
			Container.Bind<ISocialGameManager>().To<MockSocialGameManager>().AsSingle();

			Container.Bind<CheatServiceCommand>().AsSingle();
			Container.Bind<SetUserNameServiceCommand>().AsSingle();
			// NonLazy makes the container create ConsoleCommands during install, even if nothing
			// ever asks for it.
			Container.Bind<ConsoleCommands>().AsSingle().NonLazy();
		}
	}
}
