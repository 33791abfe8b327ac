/*
 * Drives the colony map screen: it selects, drags, places, builds, moves and removes buildings on
 * a grid, plays the first landing intro and shows the shield countdown and the new-building badge.
 * Zenject calls Initialize to subscribe to model streams and bind signals and context-menu
 * callbacks, and Dispose to unbind those signals and callbacks. Slot clicks arrive through a
 * signal handled by OnBuildingSlotSelected, while Update turns mouse press, hold and release into
 * StartBuildingMovement, MoveBuilding and EndBuildingMovement for the single selected slot held in
 * moveableSlot. Positions pass between corner-based slot coordinates, stored in SlotVO and sent in
 * requests, and centred transform positions, through the two Compute methods. Changes go out as
 * add, move and remove commands, and OnSlotCreated replaces the local placeholder with the slot
 * the model creates.
 */
using UnityEngine;
using Zenject;
using Zendenor;
using System.Collections.Generic;
using System;
using UnityEngine.EventSystems;
using DG.Tweening;
using UniRx;
using System.Linq;

//attach this component to the colony/map scene
namespace RagnaCycle
{

    /// <summary>
    /// Keeps two selections that can differ: outlinedSlot is the slot drawn with a highlight, and
    /// moveableSlot is the slot that can be dragged. Main buildings and walls stay outlined but are
    /// released as moveable.
    /// </summary>
    public class ColonyPanel : MonoBehaviour, IInitializable, IDisposable
    {

        /// <summary>
        /// Last rounded grid cell seen while dragging; MoveBuilding compares against it so the move
        /// sound plays only when the building enters a new cell, not on every frame.
        /// </summary>
        private Vector3 lastSlotCoordPos = Vector3.zero;

        /// <summary>
        /// Screen distance in pixels between press and release below which EndBuildingMovement
        /// treats a release without a drag as a tap. For example, a 40 pixel wobble still deselects
        /// the building, while a 150 pixel swipe leaves it selected.
        /// </summary>
        private const float CLIC_INPUT_DISTANCE = 100;

        //assets
        public ParticleSystem purchaseBuildingParticlesPrefab = null;

        /// <summary>
        /// Shown around the selected slot by BuildingSelection and turned off when the selection is
        /// cleared.
        /// </summary>
        [SerializeField]
        private RangeIndicatorComponent rangeIndicator;
        //containers


        [SerializeField]
        private Transform patrolMinionContainer;
        //menu containers

        [SerializeField]
        private Transform contextMenuContainer;

        /// <summary>
        /// Badge shown while the player model lists at least one new building id.
        /// </summary>
        [SerializeField]
        GameObject newBuildingNotification;

        /// <summary>
        /// Hidden by ToggleColonyUI together with constructionButton while a new building waits for
        /// confirmation, and shown again on validate or cancel.
        /// </summary>
        [SerializeField]
        GameObject leaveColonyButton;

        [SerializeField]
        GameObject constructionButton;

        /// <summary>
        /// Shown only while the shield countdown is zero or above.
        /// </summary>
        [SerializeField]
        GameObject shieldGameObject;

        [SerializeField]
        private RagnaUIText shieldTimeLabel;

        //logic internal vars
        private BuildingSlot outlinedSlot = null;
        /// <summary>
        /// Slot the player can currently drag. SetMoveableSlot is the only place that assigns it,
        /// so the clickable layer, the highlight and the HUD tab lock stay in step with it.
        /// </summary>
        private BuildingSlot moveableSlot = null;
        /// <summary>
        /// Placeholder slot kept after an add request and removed by OnSlotCreated once the model
        /// reports a created slot.
        /// </summary>
        private BuildingSlot tempSlot = null;

        /// <summary>
        /// True only between a press that hit moveableSlot and the matching release; MoveBuilding
        /// does nothing while it is false.
        /// </summary>
        private bool slotInMovement = false;
        /// <summary>
        /// Single instance created in Initialize and moved to each build, move or remove location
        /// before it plays.
        /// </summary>
        private ParticleSystem purchaseBuildingParticles = null;
        /// <summary>
        /// Indicator that follows moveableSlot and turns green or red with buildability.
        /// </summary>
        private BuildingSelection buildingSelectionIndicator = null;
        /// <summary>
        /// Mouse position at the press, used on release to tell a tap from a drag.
        /// </summary>
        private Vector3 startInput;

        /// <summary>
        /// Slot waiting for a construction answer, kept so the cancel path of the
        /// resource-conversion popup can remove it.
        /// </summary>
        private BuildingSlot pendingBuildingSlot;
        /// <summary>
        /// Set when a construction starts or is validated. The next OnUIClicked only clears it,
        /// instead of cancelling the construction and clearing the selection.
        /// </summary>
        private bool constructionInitiated = false;

        //int timer:
        int shieldTime = 0;

        #region DI

        [Inject]
        TutorialSignal.ColonyIntroOverSignal colonyIntroOverSignal;

        [Inject]
        GameHudMediator gameHudMediator;

        [Inject]
        GameManager gameManager;

        [Inject]
        AudioManager audioManager;

        [Inject]
        GlobalResourcesManager globalResourcesManager;

        [Inject]
        UISignal.BlockScreenSignal blockScreenSignalTrigger;

        [Inject]
        MapSignal.BuildingSlotSelectedSignal buildingSlotSelectedSignal;
        [Inject]
        MapSignal.ConstructBuildingSignal contructBuildingSignal;
        [Inject]
        UISignal.ContextMenuOnClickSignal contextMenuOnClickSignal;
        [Inject]
        ModelSignal.MapModelSlotCreateSlotSignal mapModelSlotCreateSlotSignal;

        [Inject]
        RemoveBuildingCommand removeBuildingCommand;

        [Inject]
        MoveBuildingCommand moveBuildingCommand;

        [Inject]
        AddBuildingCommand addBuildingCommand;

        //to manage map intro and animations
        [Inject]
        WatchLandingCommand watchLandingCommand;

        //to manage the small content display in the context menu
        [Inject]
        ShowDestroyBuildingSmallContentCommand showDestroyBuildingSmallContentCommand;

        [Inject]
        ShowTestYourDefensesSmallContentCommand showTestYourDefensesSmallContentCommand;

        [Inject]
        ShowColonyBuildingInfoPanelContentCommand showColonyBuildingInfoPanelContentCommand;

        [Inject]
        ShowAssignHeroPanelCommand showAssignHeroPanelCommand;
        [Inject]
        ShowBuildingListPopupCommand showBuildingListPopupCommand;

        [Inject]
        MapSignal.MapReadySignal mapReadySignal;

        [Inject]
        UISignal.SelectTabSignal selectTabSignalTrigger;

        [Inject]
        ShowConvertResourcesSmallCommand showConvertResourcesSmallCommand;

        [Inject]
        PlayerModel playerModel;
        [Inject]
        GameDataModel gameDataModel;
        [Inject]
        BattleModel battleModel;
        [Inject]
        MapModel mapModel;
        public MapModel MapModel { get { return mapModel; } }
        [Inject]
        ServerModel serverModel;
        [Inject]
        ResourcesModel<ResourcesVO> resourcesModel;
        [Inject]
        ContextMenu contextMenu;
        [Inject]
        TutorialManager tutorialManager;
        [Inject]
        DestroyBuildingSmallContent destroyBuildingSmallContent;
        /// <summary>
        /// The Id picks the camera controller bound for the colony tab.
        /// </summary>
        [Inject(Id = TabCamera.Colony)]
        CameraController cameraController;
        [Inject]
        MapView mapView;
        [Inject]
        UISignal.BlockScreenSignal blockScreenSignal;
        [Inject]
        TutorialSignal.MainMenuReadySignal tutorialMainMenuReadySignal;
        [Inject]
        TutorialSignal.OnValidateTurretConstruction onValidateTurretConstruction;

        [Inject]
        PatrolMinionManager patrolMinionComponent;

        #endregion

        /// <summary>
        /// Called by Zenject once injection is complete. AddTo ties the two stream subscriptions to
        /// this component's lifetime, while the signals and callbacks bound here are released in
        /// Dispose.
        /// </summary>
        public void Initialize()
        {
            constructionInitiated = false;

            // The badge is recomputed each time the new-building stream emits, and the shield
            // label each time the server clock stream emits.
            playerModel.IsNewBuilding.Subscribe(_ => DoBuildingNotification()).AddTo(this);
            serverModel.UTCTime.Subscribe(_ => UpdateShieldTime()).AddTo(this);

            // The particles and the selection indicator are instantiated once and reused; the
            // indicator stays hidden until a slot is targeted.
            purchaseBuildingParticles = Instantiate(purchaseBuildingParticlesPrefab) as ParticleSystem;
            buildingSelectionIndicator = Instantiate(globalResourcesManager.AssetResources.buildingSelectionIndicator) as BuildingSelection;
            buildingSelectionIndicator.gameObject.SetActive(false);

            // Does nothing unless a moveable slot whose building has a shader is already set.
            RemoveRedEffect();

            //binds event handlers
            mapReadySignal += OnMapReady;
            buildingSlotSelectedSignal += OnBuildingSlotSelected;
            mapModelSlotCreateSlotSignal += OnSlotCreated;
            contructBuildingSignal += OnConstructBuilding;
            destroyBuildingSmallContent.OnDestroyClick += OnDestroyBuildingRequest;
            contextMenuOnClickSignal += OnMenuContextuelSelection;

            //When a context menu option is clicked
            contextMenu.OnInfoClick = ShowBuildingInfo;
            // Dispose clears every callback, OnHeroClick included, so none keeps a reference to
            // this panel.
            contextMenu.OnHeroClick = ShowHeroInfo;
            contextMenu.OnDestroyClick = ShowDestroyBuilding;
            contextMenu.OnCancelledConstructionClick = OnCancelConstruction;
            contextMenu.OnValidatedConstructionClick = OnValidateConstruction;

            //Init Building Notification
            DoBuildingNotification();

            //action tiggered after init
            OnSelectTab(TabName.Home);
        }

        /// <summary>
        /// Unbinds the handlers that Initialize bound. The UniRx subscriptions are left to AddTo.
        /// </summary>
        public void Dispose()
        {

            contructBuildingSignal -= OnConstructBuilding;
            buildingSlotSelectedSignal -= OnBuildingSlotSelected;
            mapModelSlotCreateSlotSignal -= OnSlotCreated;
            mapReadySignal -= OnMapReady;
            destroyBuildingSmallContent.OnDestroyClick -= OnDestroyBuildingRequest;
            contextMenuOnClickSignal -= OnMenuContextuelSelection;

            //When a context menu option is clicked
            contextMenu.OnInfoClick = null;
            contextMenu.OnHeroClick = null;
            contextMenu.OnDestroyClick = null;
            contextMenu.OnCancelledConstructionClick = null;
            contextMenu.OnValidatedConstructionClick = null;
        }

        /// <summary>
        /// Shows the badge when at least one new building id is pending and hides it when the list
        /// is empty.
        /// </summary>
        private void DoBuildingNotification()
        {
            newBuildingNotification.SetActive(playerModel.NewBuidingIdList.Count > 0);
        }

        //-------------------------------- Section Map Init --------------------------------

        void OnMapReady()
        {

            // Runs once the map is loaded. It unblocks the screen, moves the patrol container
            // under the map view's parent, builds the nav mesh, and shows the map only if the
            // colony tab was the last active tab.
            blockScreenSignalTrigger.Fire(false);

            patrolMinionContainer.transform.SetParent(mapView.transform.parent, false);

            mapView.BuildNavMesh();

            mapView.SetActive(gameManager.LastActiveTab == TabName.Colony);
            selectTabSignalTrigger.Fire(gameManager.LastActiveTab);

            // For each existing slot, minions are spawned and the building's item components are
            // switched off; slots created later get the same treatment in OnSlotCreated.
            IList<BuildingSlot> slots = mapView.GetSlots();

            for (int i = 0; i < slots.Count; ++i)
            {
                patrolMinionComponent.SpawnPatrollingMinionsByBuilding(slots[i], patrolMinionContainer);
                DeactivateBuildingComponent(slots[i].Building);
            }

            patrolMinionContainer.gameObject.SetActive(gameManager.LastActiveTab == TabName.Colony);

            // Fired last, after the map, the tab and the minions are in place.
            tutorialMainMenuReadySignal.Fire();
        }


        /// <summary>
        /// Locks or unlocks camera click, zoom and tap together with the screen blocker. The lock
        /// taken by the landing intro is released at the end of that intro.
        /// </summary>
        private void LockPlayerInput(bool lockInput)
        {
            if (cameraController != null)
            {
                cameraController.LockUIClick = lockInput;
                cameraController.ZoomLocked = lockInput;
                cameraController.TapLocked = lockInput;
            }

            blockScreenSignal.Fire(lockInput);
        }

        /// <summary>
        /// Starts the first landing intro. Input is locked and the HUD hidden, and the camera is
        /// placed at the first spawn point's z and flown to z 28 over the current league's pan
        /// duration. The rocket is lifted to local y 10 so it can be tweened down when the flight
        /// ends.
        /// </summary>
        private void PlayNewPlanetSequence()
        {
            LockPlayerInput(true);

            //hide hud
            gameHudMediator.Hide();

            //center camera
            float zSlot = MapModel.UserMap.SpawnPoints[0].z;
            float zCameraOverview = 28f;

            cameraController.enabled = true;
            cameraController.SetPosition(new Vector2(0, zSlot));

            // Subscribed before FlyTo so the handler is attached when the flight ends; the handler
            // unsubscribes itself.
            cameraController.MovementFinished += Camera_OnMovementCompleted;

            LeagueVO currentLeague = gameDataModel.LeagueModel.Get(playerModel.CurrentLeague);
            cameraController.FlyTo(new Vector3(0, 0, zCameraOverview), currentLeague.PanDuration, 0, Ease.InOutQuad, true);

            // Needs at least one main building on the map, since index 0 is read. The rocket is
            // found by name among all children, inactive ones included.
            BuildingAI mainBuilding = mapView.CurrentMap.GetBuildingsByType(AttackTargetType.Main)[0];
            var rocket = mainBuilding.transform.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == "Rocket");
            if (rocket != null) rocket.transform.localPosition = new Vector3(rocket.transform.localPosition.x, 10f, rocket.transform.localPosition.z);
        }

        /// <summary>
        /// Removes itself first so it runs once per intro, then snaps the camera to the overview
        /// point.
        /// </summary>
        private void Camera_OnMovementCompleted()
        {
            cameraController.MovementFinished -= Camera_OnMovementCompleted;

            cameraController.SetPosition(new Vector2(0, 28f));

            BuildingAI mainBuilding = mapView.CurrentMap.GetBuildingsByType(AttackTargetType.Main)[0];
            var rocket = mainBuilding.transform.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == "Rocket");
            // With a rocket, it descends from y 10 to 2.234 over RocketLandingTime with sound,
            // particles and a camera shake of the same length, and the intro ends in the tween's
            // completion. Without a rocket, the same ending runs at once.
            if (rocket != null)
            {
                audioManager.PlaySound(AudioList.SpaceshipLandingOnHQ);
                var rocketParticles = rocket.GetComponentInChildren<ParticleSystem>();
                if (rocketParticles != null) rocketParticles.Play();
                cameraController.Shake(gameDataModel.GameConfigs.RocketLandingTime, 0.1f);
                rocket.transform.DOLocalMoveY(2.234f, gameDataModel.GameConfigs.RocketLandingTime).OnComplete(() =>
                {
                    gameHudMediator.Show();

                    if (rocketParticles != null) rocketParticles.Stop();
                    colonyIntroOverSignal.Fire();
                    // Clearing MustWatchLanding keeps OnSelectTab from replaying the intro the
                    // next time the colony tab opens.
                    playerModel.MustWatchLanding = false;

                    //1st sequence of tuto is about back to orbit camera after the beginning of the game
                    watchLandingCommand.Fire(null);

                    // Input is unlocked last, after the HUD, the signals and the tutorial command.
                    LockPlayerInput(false);
                });
            }
            else
            {
                colonyIntroOverSignal.Fire();
                gameHudMediator.Show();
                playerModel.MustWatchLanding = false;

                watchLandingCommand.Fire(null);

                LockPlayerInput(false);
            }
        }

        //------------------------------------------- Section Shield Time -------------------------------------------------------
        void UpdateShieldTime()
        {
            // The shield shows only outside the tutorial or when the tutorial allows it. The
            // remaining time is the shield end minus the server time: an end of 5000 and a time of
            // 4940 give 60, which is formatted and shown, while an end of 4900 gives -40 and hides
            // it. At exactly 0 it is still shown.
            if (!tutorialManager.IsTutorialInProgress() || tutorialManager.ShowShieldTime)
            {
                shieldTime = playerModel.ShieldEndTime - serverModel.UTCTime.Value;

                if (shieldTime >= 0)
                {
                    shieldTimeLabel.text = shieldTime.ToTimeString(false);
                    shieldGameObject.SetActive(true);
                }
                else
                {
                    shieldGameObject.SetActive(false);
                }
            }
            else
            {
                shieldGameObject.SetActive(false);
            }
        }




        //-------------------------------------------- Section Building Logic ---------------------------
        public void OnSelectTab(Ref<TabName> index)
        {
            //unselect current input
            OnUIClicked();

            // The Ref argument is cast for the comparison. OnUIClicked above has already dropped
            // the outline and, unless a construction was just started, any unconfirmed
            // construction and the selection.
            if ((TabName)index == TabName.Colony)
            {
                mapView.SetActive(true);
                patrolMinionContainer.gameObject.SetActive(true);
                cameraController.gameObject.SetActive(true);

                audioManager.PlayTrack(AudioList.ColonyTrack);
                audioManager.StopSound(AudioList.MothershipAmbienceLoop);

                //get room for current context menu
                contextMenu.transform.SetParent(contextMenuContainer, false);
                // The shared context menu is reparented into this panel's container and set up for
                // the colony tab each time the tab opens.
                contextMenu.Init(TabName.Colony);

                //when the map is populated and ready, we trigger the visual setup for new player
                if (playerModel.MustWatchLanding)
                {
                    // Runs on every colony tab opening until the intro completes once and clears
                    // the flag.
                    PlayNewPlanetSequence();
                }

            }
            else
            {
                // On leaving the colony, the camera and map are hidden, confirmations detached, an
                // unconfirmed construction slot removed and the selection cleared. Clearing the
                // selection also lifts the HUD tab lock through SetMoveableSlot.
                cameraController.gameObject.SetActive(false);

                contextMenu.RemoveConfirmationsReference();
                if (cameraController != null)
                {
                    cameraController.ResetPosition();
                }

                mapView.SetActive(false);
                patrolMinionContainer.gameObject.SetActive(false);
                CancelConstruction();
                BuildingSelection(null);

            }
        }

        /// <summary>
        /// Called on UI clicks and before other panels open. It normally cancels an unconfirmed
        /// construction and clears the selection. When constructionInitiated is set, it only clears
        /// the flag, so exactly one call is skipped after a construction starts or is validated.
        /// </summary>
        public void OnUIClicked()
        {
            //destroy outline
            RemoveOutline();

            if (!constructionInitiated)
            {
                CancelConstruction();
                //context menu destroy
                BuildingSelection(null);
            }
            else
            {
                constructionInitiated = false;
            }
        }

        void ShowBuildingInfo(BuildingVO vo)
        {
            // Clearing the selection first snaps a dragged slot back and hides the menu before the
            // info panel opens.
            BuildingSelection(null);
            showColonyBuildingInfoPanelContentCommand.Fire(vo);
        }

        void ShowHeroInfo(BuildingSlot slot)
        {
            BuildingSelection(null);
            showAssignHeroPanelCommand.Fire(slot);
        }

        public void ShowTestYourDefenses()
        {
            OnUIClicked();
            // Resets the requested PVE and the revenge report before the defense test content
            // opens.
            battleModel.RequestedPVE = -1;
            battleModel.RevengeReportId = null;
            showTestYourDefensesSmallContentCommand.Fire();
        }

        public void ShowConstructionScreen()
        {
            OnUIClicked();
            showBuildingListPopupCommand.Fire();
        }

        #region ValidateConstruction

        /// <summary>
        /// Confirm callback of the conversion popup: sends the same request, asking for the missing
        /// resources to be converted.
        /// </summary>
        void ValideConstructionWithConvertResources()
        {
            SendConstructionRequest(true);
        }

        /// <summary>
        /// Cancel callback of the conversion popup: removes the pending placeholder slot and
        /// forgets it.
        /// </summary>
        void CancelConstructionAfterAskingForResourcesConvert()
        {
            audioManager.PlaySound(AudioList.BuildingCancelBuild);
            OnCancelConstruction(pendingBuildingSlot);
            pendingBuildingSlot = null;
        }

        /// <summary>
        /// Confirm handler for a new building. It records the slot as pending, then sends the
        /// request at once when resources suffice, or otherwise opens the conversion popup with the
        /// two callbacks above. The colony buttons return in both cases.
        /// </summary>
        void OnValidateConstruction(BuildingSlot obj)
        {
            audioManager.PlaySound(AudioList.BuildingValidateBuild);
            constructionInitiated = true;
            pendingBuildingSlot = obj;
            onValidateTurretConstruction.Fire();

            if (resourcesModel.HasEnoughResources(obj.BuildingVO.Cost))
            {
                SendConstructionRequest(false);
            }
            else
            {
                showConvertResourcesSmallCommand.Fire(obj.BuildingVO.Cost, ValideConstructionWithConvertResources, CancelConstructionAfterAskingForResourcesConvert);
            }

            ToggleColonyUI(true);
        }

        /// <summary>
        /// Only a slot not yet purchased (id -1) standing at a buildable spot is sent; otherwise
        /// nothing happens and the slot stays selected. The centred transform position is turned
        /// back into corner coordinates for the request: a size 3 building centred at (5, y, 7) is
        /// sent as (4, y, 6).
        /// </summary>
        void SendConstructionRequest(bool convertMissingResources)
        {
            Vector3 slotsPosition = ComputeTransformToSlotCoords(moveableSlot.transform.position, moveableSlot.BuildingVO.BuildingTemplate.Size);
            BuildingTemplateVO buildingTemplateVO = gameDataModel.BuildingModel.Get(moveableSlot.SlotVO.BuildingId);

            if (moveableSlot.SlotVO.Id == -1 && mapModel.IsBuildable(slotsPosition.x, slotsPosition.y, slotsPosition.z, moveableSlot.BuildingVO.BuildingTemplate.Size, null, buildingTemplateVO.Type))
            {
                AddBuildingRequestVO addBuildingVO = new AddBuildingRequestVO(slotsPosition.x, moveableSlot.SlotVO.BuildingId, slotsPosition.y, slotsPosition.z, convertMissingResources);
                addBuildingCommand.Fire(addBuildingVO);
                purchaseBuildingParticles.transform.position = moveableSlot.transform.position;
                purchaseBuildingParticles.Play();
                audioManager.PlaySound(AudioList.BuildingDrop); //Fix allowing to add new building
                // The sent slot becomes tempSlot and is released as moveableSlot before
                // BuildingSelection(null), so it is not snapped back and stays visible until
                // OnSlotCreated removes it.
                tempSlot = moveableSlot;
                SetMoveableSlot(null);
                BuildingSelection(null);
            }

        }
        #endregion



        /// <summary>
        /// Removes the slot from the map view, clears the selection and restores the colony
        /// buttons; every caller passes an unconfirmed construction slot.
        /// </summary>
        void OnCancelConstruction(BuildingSlot obj)
        {
            audioManager.PlaySound(AudioList.BuildingCancelBuild);
            mapView.RemoveSlot(obj);
            BuildingSelection(null);
            ToggleColonyUI(true);
        }

        //-------------------------------------------------- Section Destruction ------------------------------------------------------------
        void ShowDestroyBuilding(BuildingSlot slot)
        {
            BuildingSelection(null);
            showDestroyBuildingSmallContentCommand.Fire(slot);
        }

        /// <summary>
        /// Confirmed destroy. Effects play at the slot, its remove callback runs once, and its
        /// three callbacks are cleared so later moves or removes no longer reach those listeners.
        /// The building is hidden at once, and the remove request carries only the slot id.
        /// </summary>
        void OnDestroyBuildingRequest(BuildingSlot slot)
        {
            purchaseBuildingParticles.transform.position = slot.transform.position;
            purchaseBuildingParticles.Play();
            audioManager.PlaySound(AudioList.BuildingRemove);

            if (slot.OnRemoveSlot != null)
            {
                slot.OnRemoveSlot(slot.SlotVO);
                slot.OnRemoveSlot = null;
                slot.OnMovingSlot = null;
                slot.OnStopMovingSlot = null;
            }

            if (slot.Building != null)
            {
                Debug.Log("hide building");
                slot.Building.gameObject.SetActive(false);
            }

            RemoveBuildingRequestVO removeBuildingVO = new RemoveBuildingRequestVO(slot.SlotVO.Id);
            removeBuildingCommand.Fire(removeBuildingVO);
            BuildingSelection(null);
        }

        //-------------------------------------------- Section Construction

        void OnConstructBuilding(BuildingVO buildingVO)
        {
            // Set before the search, so the next OnUIClicked is skipped even when no free spot is
            // found.
            constructionInitiated = true;
            Vector3 slotPosition;

            //try to find a free position
            if (mapModel.ComputeBuildablePosition(buildingVO.BuildingTemplate.Size, cameraController.transform.position, buildingVO.Type, out slotPosition))
            {
                // A free spot near the camera was found, in corner coordinates.
                audioManager.PlaySound(AudioList.BuildingSelectMenu);

                // The new slot becomes moveable, its item components are switched off, and its
                // clickable child is put on the Selected layer so the raycast in
                // StartBuildingMovement can hit it.
                SetMoveableSlot(mapView.CreateSlot(buildingVO.BuildingTemplateId, slotPosition.x, slotPosition.y, slotPosition.z, buildingVO.Level));  //-1 means that the building hasn't been purchased yet.

                DeactivateBuildingComponent(moveableSlot.Building);
                moveableSlot.Building.animationShader.PlaySelectionBlink(true);
                moveableSlot.Building.transform.Find("Clickable").gameObject.layer = LayerMask.NameToLayer("Selected");

                // Placed at the centred position for its size; the camera then flies there with a
                // duration of one frame.
                moveableSlot.transform.position = ComputeSlotCoordsToTransform(slotPosition.x, slotPosition.y, slotPosition.z, buildingVO.BuildingTemplate.Size, null);
                cameraController.FlyTo(moveableSlot.transform.position, Time.deltaTime, 0, Ease.Unset, true);
                buildingSelectionIndicator.SetTarget(moveableSlot);

                // The confirmation menu and the hidden colony buttons stay until
                // OnValidateConstruction or OnCancelConstruction runs.
                contextMenu.ShowConstructionConfirmation(moveableSlot);

                ToggleColonyUI(false);

                buildingSelectionIndicator.SetColor(true);
                RemoveRedEffect();

                // Shows the grid for this building type and the building's range.
                BuildingSelection(moveableSlot);
            }
        }

        void ToggleColonyUI(bool doShow)
        {
            leaveColonyButton.SetActive(doShow);
            constructionButton.SetActive(doShow);
        }


        //click event from the building slot.
        void OnBuildingSlotSelected(BuildingSlot slot, bool isEndMovement)
        {
            // Handles a slot click, and the reselect after a drop. The clicked slot is outlined
            // when it holds a building. A new selection is taken only when no slot is moveable;
            // while one is, only the outline changes.
            RemoveOutline();

            if (slot != null && slot.BuildingVO != null)
            {
                outlinedSlot = slot;
            }

            if (moveableSlot == null)
            {
                SetMoveableSlot(slot);
                BuildingSelection(slot);
                buildingSelectionIndicator.Hide();
                RemoveRedEffect();

                if (slot != null && slot.BuildingVO != null)
                {
                    slot.BounceAndOutline();
                    outlinedSlot.Building.animationShader.PlaySelectionBlink(true);

                    // isEndMovement is true when EndBuildingMovement reselects after a drop, which
                    // plays its own drop sound, so the selection sound is skipped.
                    if (!isEndMovement)
                    {
                        string sfx = slot.BuildingVO.BuildingTemplate.OnMapSelectionSFX;
                        if (!string.IsNullOrEmpty(sfx))
                        {
                            audioManager.PlaySound(sfx);
                        }
                    }

                    //pick up context menu
                    contextMenu.ShowBuildingContextMenu(slot);
                    buildingSelectionIndicator.SetTarget(moveableSlot);
                    RemoveRedEffect();

                    //remove object when touched if maintown
                    if (slot.BuildingVO.Type == BuildingType.MainBuilding || slot.BuildingVO.Type == BuildingType.Wall)
                    {
                        // Main buildings and walls keep the context menu and outline but are
                        // released as moveable, so they cannot be dragged and the tab lock is
                        // lifted.
                        SetMoveableSlot(null);
                        buildingSelectionIndicator.Hide();
                    }

                }
                else
                {
                    // A click on a slot without a building, or on nothing, releases the moveable
                    // slot.
                    SetMoveableSlot(null);
                }
            }
        }

        //remove the shader after it's been selected. needs update for multi selection
        void RemoveOutline()
        {
            // Stops the blink and highlight on the outlined slot and forgets it; does nothing when
            // no slot is outlined.
            if (outlinedSlot != null)
            {
                outlinedSlot.Building.animationShader.PlaySelectionBlink(false);
                outlinedSlot.RemoveHighlight();
                outlinedSlot = null;

            }
        }

        //fix picking up green building.
        void BuildingSelection(BuildingSlot slot)
        {
            // Clearing (null) puts the moveable slot back at the coordinates stored in its SlotVO,
            // ignoring its own footprint for the height lookup. It then releases the slot and
            // turns off the grid, range, camera lock, drag state and context menu. Selecting a
            // slot only shows the grid and range for it.
            if (slot == null)
            {
                if (moveableSlot != null)
                {
                    // For example, a size 2 slot stored at (3, y, 8) returns to (3.5, h, 8.5).
                    Vector3 slotPosition = ComputeSlotCoordsToTransform(moveableSlot.SlotVO.GetX, moveableSlot.SlotVO.GetY, moveableSlot.SlotVO.GetZ, moveableSlot.BuildingVO.BuildingTemplate.Size, new List<int>()
                    {
                        moveableSlot.SlotVO.Id
                    });
                    moveableSlot.transform.position = slotPosition;
                }

                SetMoveableSlot(null);
                buildingSelectionIndicator.Hide();
                RemoveRedEffect();
                mapView.ShowGrid(false, BuildingType.None);
                rangeIndicator.TurnOff();

                //unlock input
                cameraController.DoLock(false);

                slotInMovement = false;

                //cleanup context menu
                contextMenu.HideMenu();

            }
            else
            {
                mapView.ShowGrid(true, slot.BuildingVO.Type);
                rangeIndicator.SetTargetAndRange(slot);

            }
        }

        /// <summary>
        /// Only an unconfirmed slot (id -1) is removed; a placed building stays where it is.
        /// </summary>
        void CancelConstruction()
        {
            //cancel non confirmed selection
            if (moveableSlot != null && moveableSlot.SlotVO.Id == -1) //construction not yet confirmed
            {
                OnCancelConstruction(moveableSlot);
            }

            RemoveRedEffect();
        }

        void OnSlotCreated(SlotVO slotVO)
        {
            // tempSlot is cleared once removed, so a later slot creation does not remove the same
            // placeholder again.
            if (tempSlot != null)
            {
                Debug.Log("remove temp slot");
                mapView.RemoveSlot(tempSlot);
                tempSlot = null;
            }

            // The new slot's building gets its item components switched off, as every slot does in
            // OnMapReady.
            BuildingSlot slot = mapView.GetSlot(slotVO);

            if (slot != null)
            {
                DeactivateBuildingComponent(slot.Building);
            }

            //manage building creation for castle and kitchen
            if (slot != null && (slot.BuildingVO.BuildingTemplate.Type & BuildingType.Spawning) == BuildingType.Spawning)
            {
                // Spawning is tested as a flag by mask, so a type that combines it with other
                // flags still spawns minions.
                patrolMinionComponent.SpawnPatrollingMinionsByBuilding(slot, patrolMinionContainer);
            }
        }

        /// <summary>
        /// Sets IsActive to false on each IItemComponent of the building; a null building is
        /// skipped.
        /// </summary>
        void DeactivateBuildingComponent(BuildingAI building)
        {
            if (building != null)
            {
                IItemComponent[] components = building.GetComponents<IItemComponent>();

                foreach (var component in components)
                {
                    component.IsActive = false;
                }
            }
        }

        /// <summary>
        /// Mouse input drives dragging only while a slot is moveable. A press starts, a hold moves
        /// and a release ends, and all three can run in the same frame.
        /// </summary>
        void Update()
        {
            if (moveableSlot != null)
            {
                if (Input.GetMouseButtonDown(0) && !cameraController.IsUIButton()) StartBuildingMovement();
                if (Input.GetMouseButton(0)) MoveBuilding();
                if (Input.GetMouseButtonUp(0)) EndBuildingMovement();
            }
        }

        /// <summary>
        /// On a press that is not on a UI button, the slot's moving callback fires and startInput
        /// is recorded. A drag starts, and the camera locks, only if the raycast on the Selected
        /// layer hits the moveable slot itself.
        /// </summary>
        void StartBuildingMovement()
        {
            if (moveableSlot != null && !slotInMovement && !cameraController.IsUIButton())
            {
                if (moveableSlot.OnMovingSlot != null) moveableSlot.OnMovingSlot(moveableSlot.SlotVO);

                startInput = Input.mousePosition;
                BuildingSlot slot = mapView.GetSlot(cameraController.GetWorldPoint("Selected"), moveableSlot.Building.gameObject.layer);

                if (slot == moveableSlot)
                {
                    slotInMovement = true;

                    //lock UI
                    cameraController.DoLock(true);
                }
            }
        }

        /// <summary>
        /// While dragging, the pointer hit on the Map layer is rounded to a cell: (3.4, 0.2, 7.6)
        /// becomes (3, 0.5, 8), since y is 1 above 0.6 and 0.5 otherwise. That cell is converted to
        /// a centred position for the building's size, and the building moves only if it stays
        /// inside the map.
        /// </summary>
        void MoveBuilding()
        {
            if (moveableSlot != null && slotInMovement)
            {
                Vector3 slotsPosition = GetSlotCoordsHit("Map");

                var buildingSize = moveableSlot.BuildingVO.BuildingTemplate.Size;

                if (slotsPosition != Vector3.zero)
                {
                    // 3 : We received a position where to drop the building
                    var slotsPositionVal = ComputeSlotCoordsToTransform(slotsPosition.x, slotsPosition.y, slotsPosition.z, moveableSlot.BuildingVO.BuildingTemplate.Size, new List<int>() { moveableSlot.SlotVO.Id });
                    // 4 : We check if the drop position is inside the map boundaries
                    if (mapModel.IsInBounds(new Vector2(slotsPositionVal.x, slotsPositionVal.z)))
                    {
                        moveableSlot.transform.position = slotsPositionVal;
                        // 5 : We update the position of the building being moved

                        if (slotsPosition != lastSlotCoordPos)
                        {
                            audioManager.PlaySound(AudioList.BuildingMove);
                        }
                        lastSlotCoordPos = slotsPosition;

                        bool isBuildable = mapModel.IsBuildable(slotsPositionVal.x, slotsPositionVal.y, slotsPositionVal.z, buildingSize, new List<int>() { moveableSlot.SlotVO.Id }, moveableSlot.BuildingVO.Type);
                        // Buildability ignores the slot's own id, so overlapping its old footprint
                        // is allowed. The result colours the indicator, enables the confirm
                        // button, and turns the red tint off or fully on.
                        buildingSelectionIndicator.SetColor(isBuildable);
                        contextMenu.SetConfirmButtonOnConstruction(isBuildable);


                        if (isBuildable)
                        {
                            moveableSlot.Building.animationShader.PlayRedEffect(0.0f);
                        }
                        else
                        {
                            moveableSlot.Building.animationShader.PlayRedEffect(1.0f);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the red tint on the moveable building when its shader exists.
        /// </summary>
        void RemoveRedEffect()
        {
            if (moveableSlot != null && moveableSlot.Building.animationShader != null)
            {
                moveableSlot.Building.animationShader.PlayRedEffect(0.0f);
            }
        }

        /// <summary>
        /// On release, the slot's stop callback fires and the current position is turned into
        /// corner coordinates.
        /// </summary>
        void EndBuildingMovement()
        {
            if (moveableSlot != null)
            {
                if (moveableSlot.OnStopMovingSlot != null) moveableSlot.OnStopMovingSlot(moveableSlot.SlotVO);

                //set back position to default
                var buildingSize = moveableSlot.BuildingVO.BuildingTemplate.Size;
                Vector3 slotsPosition = ComputeTransformToSlotCoords(moveableSlot.transform.position, buildingSize);

                // After a drag of a placed building to a buildable cell, a move request is sent
                // only if x or z changed, and the SlotVO and map model take the new coordinates.
                // The slot is then released and reselected through OnBuildingSlotSelected, which
                // takes a slot only when moveableSlot is null. An unbuildable drop keeps the slot
                // selected where it lies.
                if (slotInMovement)
                {
                    if (moveableSlot.SlotVO.Id != -1)
                    {
                        //update slot and send update command.
                        if (mapModel.IsBuildable(slotsPosition.x, slotsPosition.y, slotsPosition.z, moveableSlot.BuildingVO.BuildingTemplate.Size, new List<int>() { moveableSlot.SlotVO.Id }, moveableSlot.BuildingVO.Type))
                        {
                            if (slotsPosition.x != moveableSlot.SlotVO.GetX || slotsPosition.z != moveableSlot.SlotVO.GetZ)
                            {
                                //send update command
                                MoveBuildingRequestVO moveBuildingVO = new MoveBuildingRequestVO(moveableSlot.SlotVO.Id, slotsPosition.x, slotsPosition.y, slotsPosition.z);
                                moveBuildingCommand.Fire(moveBuildingVO);
                                moveableSlot.SlotVO.GetX = slotsPosition.x;
                                moveableSlot.SlotVO.GetY = slotsPosition.y;
                                moveableSlot.SlotVO.GetZ = slotsPosition.z;

                                //update the map model
                                mapModel.CreateOrUpdateSlot(moveableSlot.SlotVO);
                            }

                            //unselect
                            purchaseBuildingParticles.transform.position = moveableSlot.transform.position;
                            purchaseBuildingParticles.Play(); //Fix allowing to add new building
                            BuildingSlot slotToCopy = moveableSlot;
                            SetMoveableSlot(null);
                            OnBuildingSlotSelected(slotToCopy, true);

                            audioManager.PlaySound(AudioList.BuildingDrop);
                        }
                        //else is done during the drag
                    }
                    slotInMovement = false;
                    cameraController.DoLock(false);
                }
                else
                {
                    // Without a drag, a release within CLIC_INPUT_DISTANCE on a placed building
                    // deselects it. It is first snapped back to its stored cell if its current
                    // spot is not buildable. Unconfirmed slots stay selected.
                    if (Vector3.Distance(startInput, Input.mousePosition) < CLIC_INPUT_DISTANCE && moveableSlot.SlotVO.Id != -1)
                    {
                        //focus on building
                        if (!mapModel.IsBuildable(slotsPosition.x, slotsPosition.y, slotsPosition.z, buildingSize, new List<int>() { moveableSlot.SlotVO.Id }, moveableSlot.BuildingVO.Type))
                        {
                            Vector3 slotPosition = ComputeSlotCoordsToTransform(moveableSlot.SlotVO.GetX, moveableSlot.SlotVO.GetY, moveableSlot.SlotVO.GetZ, buildingSize, new List<int>()
                        {
                            moveableSlot.SlotVO.Id
                        });
                            moveableSlot.transform.position = slotPosition;
                        }

                        SetMoveableSlot(null);
                        BuildingSelection(null);
                    }
                }
            }
        }

        Vector3 GetSlotCoordsHit()
        {
            Vector3 vec = cameraController.GetWorldPoint();
            float y = vec.y > 0.6 ? 1.0f : 0.5f;
            return new Vector3(Mathf.Round(vec.x), y, Mathf.Round(vec.z));
        }

        Vector3 GetSlotCoordsHit(string layer)
        {
            Vector3 vec = cameraController.GetWorldPoint(layer);
            float y = vec.y > 0.6 ? 1.0f : 0.5f;
            return new Vector3(Mathf.Round(vec.x), y, Mathf.Round(vec.z));
        }

        //slot aligned to the corner
        Vector3 ComputeTransformToSlotCoords(Vector3 position, int buildingSize)
        {
            // Shifts a centred position back to the slot's corner by half of the size minus one.
            // It reads moveableSlot's transform, which is the position every caller passes: size 2
            // turns (3.5, y, 8.5) into (3, y, 8).
            float offset = (buildingSize - 1) / 2.0f;
            return new Vector3(moveableSlot.transform.position.x - offset, moveableSlot.transform.position.y, moveableSlot.transform.position.z - offset);
        }

        //aligned on the corner to centered
        Vector3 ComputeSlotCoordsToTransform(float slotX, float slotY, float slotZ, int size, List<int> slotsWhiteList)
        {
            // Inverse of the above: corner plus offset gives the centre, so size 3 at (4, _, 6)
            // gives (5, h, 7). The height h comes from the map view for that footprint, ignoring
            // the slots in the whitelist.
            var offset = (size - 1) / 2.0f;

            float bx = slotX + offset;
            float bz = slotZ + offset;
            return new Vector3(bx, mapView.GetYAtCoords(bx, bz, size, slotsWhiteList), bz);
        }

        void FocusCameraOnSlot(SlotVO vo)
        {
            // Zooms to 0.75 and targets the slot's x and z at ground level.
            cameraController.ZoomTo(0.75f);
            cameraController.SetTargetPosition(new Vector3(vo.GetX, 0, vo.GetZ));
        }

        //set the building selected state to the slot and the building.
        void SetMoveableSlot(BuildingSlot slot)
        {
            // Before switching, the previous slot loses its highlight and red tint, and its
            // clickable child returns to the ClickableObject layer, so only the current slot is on
            // Selected.
            if (moveableSlot != null)
            {
                //remove the previous slot's state
                moveableSlot.RemoveHighlight();
                RemoveRedEffect();
                moveableSlot.Building.gameObject.transform.Find("Clickable").gameObject.layer = LayerMask.NameToLayer("ClickableObject");
            }

            moveableSlot = slot;
            if (moveableSlot != null)
            {
                // Tab switching is locked while any slot is moveable and unlocked when none is.
                gameHudMediator.IsTabSwitchLocked = true;
                moveableSlot.Building.gameObject.transform.Find("Clickable").gameObject.layer = LayerMask.NameToLayer("Selected");
            }
            else
            {
                gameHudMediator.IsTabSwitchLocked = false;
            }
        }

        void OnMenuContextuelSelection()
        {
            // A context menu choice drops only the outline; the moveable selection is left to the
            // chosen action.
            RemoveOutline();
        }
    }
}
