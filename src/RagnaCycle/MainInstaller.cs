/*
 * Fills the Main scene's container in three groups: signals that live as long as the scene, the
 * views already placed in the scene, and the commands. Two factories make list items from prefabs.
 * After binding, it resolves two of the signals and attaches the HUD and panel handlers to them,
 * which only works because those signals were bound earlier in the same method.
 */
using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The bindings of the Main scene: its views and commands, and the signals that live as long as the scene.
	/// </summary>
	public class MainInstaller : MonoInstaller
	{
		[SerializeField] private GameHudMediator gameHudMediator;
		[SerializeField] private ColonyPanel colonyPanel;
		[SerializeField] private MapView mapView;
		[SerializeField] private CameraController colonyCamera;
		[SerializeField] private ContextMenu contextMenu;
		[SerializeField] private PopupManager popupManager;
		[SerializeField] private DestroyBuildingSmallContent destroyBuildingSmallContent;
		[SerializeField] private PatrolMinionManager patrolMinionManager;
		[SerializeField] private OpenCrateController openCrateController;
		[SerializeField] private HeroLeftInfoItem heroLeftInfoItemPrefab;
		[SerializeField] private CurrencyLeftInfoItem currencyLeftInfoItemPrefab;

		public override void InstallBindings()
		{
			// AsSingle gives one instance per container, so every class injected with a given
			// signal type shares that object and fires or listens on it.
			Container.Bind<UISignal.ShowShopSignal>().AsSingle();
			Container.Bind<UISignal.QuestsChangedSignal>().AsSingle();
			Container.Bind<UISignal.UpdateNotification>().AsSingle();
			Container.Bind<UISignal.SelectTabSignal>().AsSingle();
			Container.Bind<UISignal.SetHUDEnabledSignal>().AsSingle();
			Container.Bind<UISignal.BlockScreenSignal>().AsSingle();
			Container.Bind<UISignal.ContextMenuOnClickSignal>().AsSingle();
			Container.Bind<UISignal.HidePopupSignal>().AsSingle();
			Container.Bind<UISignal.OnCreateRewardClose>().AsSingle();
			Container.Bind<MapSignal.TombestoneUpdateSignal>().AsSingle();
			Container.Bind<MapSignal.MapReadySignal>().AsSingle();
			Container.Bind<MapSignal.BuildingSlotSelectedSignal>().AsSingle();
			Container.Bind<MapSignal.ConstructBuildingSignal>().AsSingle();

			// The instances are the serialized references of this installer, so each must be
			// assigned in the inspector.
			Container.Bind<GameHudMediator>().FromInstance(gameHudMediator);
			// The panel is initialized before the map, so it hears the map's ready signal.
			Container.BindInterfacesAndSelfTo<ColonyPanel>().FromInstance(colonyPanel);
			Container.BindInterfacesAndSelfTo<MapView>().FromInstance(mapView);
			// The colony camera is bound under the TabCamera.Colony id, so only an injection that
			// asks for that id receives it.
			Container.Bind<CameraController>().WithId(TabCamera.Colony).FromInstance(colonyCamera);
			Container.Bind<ContextMenu>().FromInstance(contextMenu);
			Container.Bind<PopupManager>().FromInstance(popupManager);
			Container.Bind<DestroyBuildingSmallContent>().FromInstance(destroyBuildingSmallContent);
			Container.Bind<PatrolMinionManager>().FromInstance(patrolMinionManager);
			Container.Bind<OpenCrateController>().FromInstance(openCrateController);
			// Each Create call on these factories instantiates a new copy of the prefab and
			// returns its component of that type.
			Container.BindFactory<HeroLeftInfoItem, HeroLeftInfoItem.Factory>().FromComponentInNewPrefab(heroLeftInfoItemPrefab);
			Container.BindFactory<CurrencyLeftInfoItem, CurrencyLeftInfoItem.Factory>().FromComponentInNewPrefab(currencyLeftInfoItemPrefab);

			// Each command is a single instance, and the container injects its dependencies, such
			// as the server and the map model.
			Container.Bind<AddBuildingCommand>().AsSingle();
			Container.Bind<MoveBuildingCommand>().AsSingle();
			Container.Bind<RemoveBuildingCommand>().AsSingle();
			Container.Bind<WatchLandingCommand>().AsSingle();
			Container.Bind<ShowDestroyBuildingSmallContentCommand>().AsSingle();
			Container.Bind<ShowTestYourDefensesSmallContentCommand>().AsSingle();
			Container.Bind<ShowColonyBuildingInfoPanelContentCommand>().AsSingle();
			Container.Bind<ShowAssignHeroPanelCommand>().AsSingle();
			Container.Bind<ShowBuildingListPopupCommand>().AsSingle();
			Container.Bind<ShowConvertResourcesSmallCommand>().AsSingle();
			Container.Bind<ShowHeroUnlockedFullscreenCommand>().AsSingle();
			Container.Bind<ShowLevelUpPlayerFullScreenCommand>().AsSingle();
			Container.Bind<LoadSceneCommand>().AsSingle();
			Container.Bind<ClaimQuestCrateCommand>().AsSingle();

			// Resolving during installation attaches the handlers before the scene's
			// initializables run, so a signal fired from an Initialize is already heard.
			var selectTabSignal = Container.Resolve<UISignal.SelectTabSignal>();
			// Both the HUD mediator and the colony panel receive every tab selection.
			selectTabSignal += gameHudMediator.OnTabSelected;
			selectTabSignal += colonyPanel.OnSelectTab;
			var setHUDEnabledSignal = Container.Resolve<UISignal.SetHUDEnabledSignal>();
			setHUDEnabledSignal += gameHudMediator.OnSetHUDEnabled;
		}
	}
}
