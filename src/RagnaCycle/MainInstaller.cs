using UnityEngine;
using Zenject;

namespace RagnaCycle
{
	/// <summary>
	/// The bindings of the Main scene: its views, and the UI signals that live as long as the scene.
	/// </summary>
	public class MainInstaller : MonoInstaller
	{
		[SerializeField] private GameHudMediator gameHudMediator;
		[SerializeField] private MapView mapView;

		public override void InstallBindings()
		{
			Container.Bind<UISignal.ShowShopSignal>().AsSingle();
			Container.Bind<UISignal.QuestsChangedSignal>().AsSingle();
			Container.Bind<UISignal.UpdateNotification>().AsSingle();
			Container.Bind<UISignal.SelectTabSignal>().AsSingle();
			Container.Bind<UISignal.SetHUDEnabledSignal>().AsSingle();
			Container.Bind<MapSignal.TombestoneUpdateSignal>().AsSingle();

			Container.Bind<GameHudMediator>().FromInstance(gameHudMediator);
			Container.Bind<MapView>().FromInstance(mapView);

			var selectTabSignal = Container.Resolve<UISignal.SelectTabSignal>();
			selectTabSignal += gameHudMediator.OnTabSelected;
			var setHUDEnabledSignal = Container.Resolve<UISignal.SetHUDEnabledSignal>();
			setHUDEnabledSignal += gameHudMediator.OnSetHUDEnabled;
		}
	}
}
