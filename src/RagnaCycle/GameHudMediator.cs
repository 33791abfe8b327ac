/*
 * Keeps the game HUD current: a season countdown label and four notification badges (hero, shop,
 * colony, home), driven by reactive model properties and injected signals. Init runs after
 * injection. It wires UniRx subscriptions that AddTo ties to this component's lifetime, and adds
 * signal handlers that OnDestroy removes. Each Do*Notification method ignores the event payload
 * and recomputes its badge from current model state, so any trigger just re-evaluates. The public
 * methods scroll the content strip when a tab is selected, fade the HUD and toggle its canvases.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace RagnaCycle
{
    public class GameHudMediator : MonoBehaviour
    {
        [SerializeField] private CanvasGroup canvasGroup;
        [SerializeField] private Canvas canvas;
        [SerializeField] private Canvas screenSpaceCanvas;
        [SerializeField] private RagnaUIText timerLabel;
        [SerializeField] private GameObject playerInfosHeader;
        [SerializeField] private float animationTime;
        [SerializeField] private RectTransform content;

        [SerializeField] private GameObject newHeroNotificationIcon;
        [SerializeField] private GameObject shopTabNotificationIcon;
        [SerializeField] private GameObject homeNotification;
        [SerializeField] private GameObject colonyTabNotification;
        
        [Inject] private UISignal.ShowShopSignal showShopSignalTrigger;
        [Inject] private UISignal.QuestsChangedSignal questsChangedSignal; 
        [Inject] private UISignal.UpdateNotification updateNotificationSignal;
        [Inject] private MapSignal.TombestoneUpdateSignal tombestoneUpdateSignal;
        [Inject] private ServerModel serverModel;
        [Inject] private ResourcesModel<ResourcesVO> resourcesModel;
        [Inject] private PlayerModel playerModel;
        [Inject] private HeroModel heroModel;
        [Inject] private GameManager gameManager;
        [Inject] private QuestModel questModel;
        [Inject] private MapView mapView;

        [SerializeField] private Button shopButton;
        [SerializeField] private Button heroButton;
        [SerializeField] private Button colonyButton;

        public float AnimationTime => animationTime;
        public bool IsTabSwitchLocked { get; set; }
        
        [Inject]
        private void Init()
        {
            // This shared signal refreshes the colony, shop and hero badges. The home badge is
            // refreshed by the quests signal and the model subscriptions below instead.
            updateNotificationSignal += DoColonyNotification;
            updateNotificationSignal += DoShopNotification;
            updateNotificationSignal += DoHeroNotification;
            // The label is formatted from the property's current Value, not from the emitted
            // argument.
            serverModel.SeasonRemainingTime.Subscribe(_ => { timerLabel.text = serverModel.SeasonRemainingTime.Value.ToTimeString(false); }).AddTo(this);
            tombestoneUpdateSignal += DoColonyNotification;
            questsChangedSignal += DoHomeNotification;
            // The home badge starts hidden until one of its triggers evaluates it.
            homeNotification.SetActive(false);
            
            // A badge is never shown for a tab whose button is not interactable; every badge check
            // below ends with this condition.
            heroModel.hasNewHero.Subscribe(a => { newHeroNotificationIcon.SetActive(a && heroButton.IsInteractable());}).AddTo(this);
            serverModel.UTCTime.Subscribe(_ =>
            {
                // Each cooldown is the availability timestamp minus the current UTC time. For
                // example, availability 1000 at time 1200 gives -200, which is ready. This repeats
                // DoShopNotification on every clock tick, so the badge appears without any signal.
                var offerCD = (int)playerModel.NextShopOfferAvailability.Value - serverModel.UTCTime.Value;
                var cratesCD = (int)playerModel.NextAdsCrateAvailability.Value - serverModel.UTCTime.Value;
                shopTabNotificationIcon.SetActive((offerCD <= 0 || cratesCD <= 0) && shopButton.IsInteractable());
            }).AddTo(this);
            // The emitted flag is ignored; the colony badge rechecks the building id list and
            // tombstones instead.
            playerModel.IsNewBuilding.Subscribe(x =>
            {
                DoColonyNotification();
            }).AddTo(this);
            playerModel.IsNewStructure.Subscribe(x =>
            {
                DoHomeNotification();
            }).AddTo(this);
            playerModel.HasPendingBattleReports.Subscribe(x =>
            {
                DoHomeNotification();
            }).AddTo(this);
            resourcesModel.Resources.Subscribe(x =>
            {
                DoHomeNotification();
            }).AddTo(this);
        }

        /// <summary>
        /// AddTo subscriptions are disposed automatically, so only the signal handlers added in
        /// Init need removing here.
        /// </summary>
        private void OnDestroy()
        {
            tombestoneUpdateSignal -= DoColonyNotification;
            questsChangedSignal -= DoHomeNotification;
            updateNotificationSignal -= DoColonyNotification;
            updateNotificationSignal -= DoShopNotification;
            updateNotificationSignal -= DoHeroNotification;
        }

        private void DoHeroNotification()
        {
            newHeroNotificationIcon.SetActive(heroModel.hasNewHero.Value && heroButton.IsInteractable());
        }

        private void DoHomeNotification()
        {
            // These conditions short-circuit left to right. The last one asks whether current
            // resources cover the cost of the quest crate reward.
            if (playerModel.NewStructureIdList.Count > 0 || playerModel.HasPendingBattleReports.Value || 
            questModel.IsQuestToClaim.Value || resourcesModel.HasEnoughResources(questModel.GetQuestCrateReward().Cost))
            {
                homeNotification.SetActive(true);
            }
            else
            {
                homeNotification.SetActive(false);
            }
        }

        private void DoColonyNotification()
        {
            // Shown when there are new buildings or tombstones to collect, but only while the
            // colony button is interactable.
            if ((playerModel.NewBuidingIdList.Count > 0 || mapView.IsTombstonesToRecolt()) &&
                colonyButton.IsInteractable())
            {
                colonyTabNotification.SetActive(true);
            }
            else
            {
                colonyTabNotification.SetActive(false);
            }
        }

        private void DoShopNotification()
        {
            var offerCD = (int)playerModel.NextShopOfferAvailability.Value - serverModel.UTCTime.Value;
            var cratesCD = (int)playerModel.NextAdsCrateAvailability.Value - serverModel.UTCTime.Value;
            shopTabNotificationIcon.SetActive((offerCD <= 0 || cratesCD <= 0) && shopButton.IsInteractable());
        }

        public void OpenShopTab()
        {
            showShopSignalTrigger.Fire(true);
        }
        
        public void OnTabSelected(Ref<TabName> tabName)
        {
            // The enum index minus 0.5, divided by 5. For example, index 1 gives 0.1, so x becomes
            // -750; index 3 gives 0.5, so x becomes -3750.
            float f = ((int) tabName.Value - 1f + 0.5f) / 5;
            content.DOAnchorPosX(-f * 7500, animationTime);
            // The player info header is visible only on the Home and Colony tabs.
            playerInfosHeader.SetActive(tabName == TabName.Home || tabName == TabName.Colony);
        }

        public void Show()
        {
            // The 0.3 s fade is independent of animationTime and changes only alpha, not
            // interactivity.
            canvasGroup.DOFade(1,0.3f);
        }

        public void Hide()
        {
            canvasGroup.DOFade(0,0.3f);
        }

        public void OnSetHUDEnabled(Ref<bool> value)
        {
            // The world canvas and the screen-space canvas are always switched together.
            canvas.enabled = value;
            screenSpaceCanvas.enabled = value;
        }
    }
}
