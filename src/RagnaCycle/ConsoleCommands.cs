/*
 * Debug-console commands. Each handler either sets a local cheat flag on the game data model and
 * fires the matching battle signal, or sends a cheat request carrying a stored admin token through
 * the cheat service command. The constructor registers the handlers with the console and lets the
 * console open only on a debug server model. The token persists in PlayerPrefs. Changing the
 * environment loads the Loading scene and applies the new id once the player model signals that it
 * is initialized.
 */
namespace RagnaCycle
{
    using Opencoding.CommandHandlerSystem;
    using Opencoding.Console;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using Zenject;

	public class ConsoleCommands
	{
		
		/// <summary>
		/// Used to instantiate the recording tool prefab so that its own injected members are
		/// filled.
		/// </summary>
		[Inject]
		private DiContainer container;
		[Inject]
		private GameDataModel gameDataModel;
		[Inject]
		private UISignal.ShowNewStandingSignal showNewStanding;
		[Inject]
		private GlobalResourcesManager globalResourcesManager;
		[Inject]
		private ServerModel serverModel;
		[Inject]
		private PlayerModel playerModel;
		[Inject]
		private ModelSignal.ServerModelReadySignal serverModelReady;
		[Inject]
		private CheatServiceCommand cheatServiceCommand;
		[Inject]
		private SetUserNameServiceCommand setUserNameCommand;
		[Inject]
		private BattleSignal.UpdateHeroInvincibilitySignal updateHeroInvincibilitySignal;
		[Inject]
		private ModelSignal.PlayerModelInitializedSignal playerModelInitializedSignal;
		[Inject]
		private BattleSignal.UpdateOffensiveMinionInvincibilitySignal updateOffensiveMinionInvincibilitySignal;
		[Inject]
		private BattleSignal.UpdateDefensiveMinionInvincibilitySignal updateDefensiveMinionInvincibilitySignal;
		[Inject]
		private BattleSignal.UpdateBuildingInvincibilitySignal updateBuildingInvincibilitySignal;
		[Inject]
		private BattleSignal.UpdateTimerSignal updateTimerSignal;
		[Inject]
		private TutorialSignal.ByPassCurrentTutorial byPassCurrentTutorial;
		[Inject]
		private Zendenor.ISocialGameManager socialGameManager;

		/// <summary>
		/// Read at construction, and replaced by the token saved through UpdateToken.
		/// </summary>
		private string token;

		private bool isEnvironementUpdated;
        /// <summary>
        /// Holds the id from the public UpdateEnvironement until the initialized handler writes it
        /// to the player model.
        /// </summary>
        private int environementId;

        public ConsoleCommands()
		{	
			this.token = PlayerPrefs.GetString("AdminToken");
			CommandHandlers.RegisterCommandHandlers(this);
			DebugConsole.ConsoleAboutToOpen = this.OnAboutToOpen;
		}

		private bool OnAboutToOpen()
		{
			// Zenject fills these fields only after the constructor has run, so serverModel can
			// still be null if this callback runs early, and the console then stays closed.
			return this.serverModel != null && this.serverModel.IsDebug;
		}

		#region DebugConsole Cheats
		[CommandHandler(Description = "Clear Forced PVP")]
		void ClearForcedPVP()
		{
			// Server-side cheats all take this shape: the enum value as an int plus the cached
			// token, fired through the cheat service command. This class neither checks the token
			// nor reads a reply.
			CheatServiceRequestVO cheat = new CheatServiceRequestVO((int)CheatEnums.ClearForcedPVP, this.token);
			this.cheatServiceCommand.Fire(cheat);
		}

		[CommandHandler(Description = "Debug Screen Infos")]
		void DebugScreenInfos() {
			// Logs the safe area and the screen size in pixels.
			Debug.Log("Screen.safeArea: " + Screen.safeArea + " Screen.width: " + Screen.width + " Screen Height: " + Screen.height);
		}

		[CommandHandler(Description = "Show current value of cheats")]
		void ShowCheatsCurrentStatus() {
			Debug.Log("Cheat Code Status");
			Debug.Log("---------------------------------");
			// Reads the same Cheat flags that the setter commands below write.
			Debug.Log("Is Defense Unit Invincible: " + this.gameDataModel.Cheat.isDefenseUnitInvincible);
			Debug.Log("Is Hero Invincible: " + this.gameDataModel.Cheat.isHeroInvincible);
			Debug.Log("Is Offensive Unit Invincible: " + this.gameDataModel.Cheat.isOffensiveUnitInvincible);
			Debug.Log("Is Building Invincible: " + this.gameDataModel.Cheat.isBuildingInvincible);
			Debug.Log("Is Skill Deactivated: " + this.gameDataModel.Cheat.isSkillDeactivated);
			Debug.Log("Is Passive AI Hero: " + this.gameDataModel.Cheat.isPassiveAIHero);
			Debug.Log("Is Hero Shooting While Walking: " + this.gameDataModel.Cheat.isHeroShootingWhileWalking);
			Debug.Log("Is Auto Play Use Auto Skill: " + this.gameDataModel.Cheat.isAutoPlayUseAutoSkill);
			Debug.Log("Is Spawning Offensive Needed: " + this.gameDataModel.Cheat.isSpawningOffensiveNeeded);
			Debug.Log("Is Hero Target Foward: " + this.gameDataModel.Cheat.isHeroTargetFoward);
			Debug.Log("---------------------------------");
			
		}

		[CommandHandler(Description = "SetRocketLandingTime")]
        void SetRocketLandingTime(float time) {
			this.gameDataModel.GameConfigs.RocketLandingTime = time;
			this.playerModel.MustWatchLanding = true;
        }

		[CommandHandler(Description = "ShowAchievementsUI")]
		void ShowAchievements() {
			// The console is hidden first so that the achievements UI is not behind it.
			DebugConsole.IsVisible = false;
			this.socialGameManager.ShowAchievementsUI();
		}

		[CommandHandler(Description = "TestAds")]
		void TestAds()
		{
			Heyzap.HeyzapAds.ShowMediationTestSuite();
		}

		[CommandHandler(Description = "Set the defensive units invincibility status")]
		void InvincibleDefensiveUnit(bool doInvincible) {
			// Each invincibility command stores the flag for later reads and also fires a signal
			// with the same value, so listeners can apply it right away.
			this.gameDataModel.Cheat.isDefenseUnitInvincible = doInvincible;
			this.updateDefensiveMinionInvincibilitySignal.Fire(doInvincible);
		}

		[CommandHandler(Description = "Set the hero invincibility status")]
		void InvincibleHeroUnit(bool doInvincible) {
			this.gameDataModel.Cheat.isHeroInvincible = doInvincible;
			this.updateHeroInvincibilitySignal.Fire(doInvincible);
		}

		[CommandHandler(Description = "Set the offensive units invincibility status")]
		void InvincibleOffensiveUnit(bool doInvincible) {
			this.gameDataModel.Cheat.isOffensiveUnitInvincible = doInvincible;
			this.updateOffensiveMinionInvincibilitySignal.Fire(doInvincible);
		}

		[CommandHandler(Description = "Set the buildings invincibility status")]
		void InvincibleBuilding(bool doInvincible) {
			this.gameDataModel.Cheat.isBuildingInvincible = doInvincible;
			this.updateBuildingInvincibilitySignal.Fire(doInvincible);
		}

		[CommandHandler(Description = "Set if skill are activate")]
		void ActivateSkills(bool doSkillActivate) {
			// The flag is inverted: passing true clears isSkillDeactivated.
			this.gameDataModel.Cheat.isSkillDeactivated = !doSkillActivate;
		}

		[CommandHandler(Description = "Set if the hero target a new goal after his last action")]
		void HeroPassiveAI(bool doPassiveAIHero) {
			// These flag-only commands fire no signal, and the change takes effect when other code
			// next reads the flag.
			this.gameDataModel.Cheat.isPassiveAIHero = doPassiveAIHero;
		}


		[CommandHandler(Description = "Set if hero shoot while walking")]
		void HeroShootingWhileWalking(bool doShootWhileWalking) {
			this.gameDataModel.Cheat.isHeroShootingWhileWalking = doShootWhileWalking;
		}

		
		[CommandHandler(Description = "Set if the skill are automatically used in auto play mode")]
		void AutoPlayUseAutoSkill(bool doUseAutoSkill) {
			this.gameDataModel.Cheat.isAutoPlayUseAutoSkill = doUseAutoSkill;
		}

		
		[CommandHandler(Description = "Set if hero taget only upper building on auto play")]
		void HeroTargetFoward(bool doHeroTargetFoward) {
			this.gameDataModel.Cheat.isHeroTargetFoward = doHeroTargetFoward;
		}

		[CommandHandler(Description = "Pass the current FTUE part")]
		void SkipFTUE() {
			this.byPassCurrentTutorial.Fire();
		}

		[CommandHandler(Description = "Show New Standing panel for debug purpose")]
		void ShowNewStanding(int pos) {
			DebugConsole.IsVisible = false;
			// The position is stored before the signal fires, so listeners of the signal see the
			// given value.
			playerModel.OldLeaderboardPosition = pos;
			showNewStanding.Fire();
		}

		[CommandHandler(Description = "Show/Hide FPS counter")]
		public void ToggleFPSCounter()
		{
			// Instantiate gives copies a clone suffix, so the copy is renamed FPSCounter. The next
			// call finds it by that name and destroys it, which makes the command a toggle.
			GameObject fpsCounter = GameObject.Find("FPSCounter");

			if (fpsCounter == null)
			{
				fpsCounter = GameObject.Instantiate(globalResourcesManager.AssetResources.fpsCounter.gameObject);
				fpsCounter.name = "FPSCounter";
			}
			else {
				GameObject.Destroy(fpsCounter);
			}

		}

		[CommandHandler(Description = "Update token to access cheats")]
		public void UpdateToken(string token)
		{
			// Persists the token and updates the cached field, so the next cheats send the new
			// value.
			PlayerPrefs.SetString("AdminToken", token);
			this.token = token;
		}
		
		[CommandHandler(Description = "Refill storage if token valide")]
		public void RefillStorage()
		{
			CheatServiceRequestVO cheat = new CheatServiceRequestVO((int)CheatEnums.RefillStorage, this.token);
			this.cheatServiceCommand.Fire(cheat);
		}
		
		[CommandHandler(Description = "End the cycle if token is valide")]
		public void EndSeason()
		{
			CheatServiceRequestVO cheat = new CheatServiceRequestVO((int)CheatEnums.EndSeason, this.token);
			this.cheatServiceCommand.Fire(cheat);
		}
		
		[CommandHandler(Description = "Remove heroes acquired if token is valide")]
		public void ClearHeroes()
		{
			CheatServiceRequestVO cheat = new CheatServiceRequestVO((int)CheatEnums.ClearHeroes, this.token);
			this.cheatServiceCommand.Fire(cheat);
		}
		
		[CommandHandler(Description = "Reset PlayerPrefs data")]
		public void ResetPlayerPrefs()
		{
			// Only these keys are removed; AdminToken and any other keys stay.
			PlayerPrefs.DeleteKey("language");
			PlayerPrefs.DeleteKey("music");
			PlayerPrefs.DeleteKey("sound");
			PlayerPrefs.DeleteKey("LAST_MESSAGE_UTC_TIME_RECEIVED");
			PlayerPrefs.DeleteKey("RATE_APP_STATUS");
			PlayerPrefs.DeleteKey("NEXT_RATE_APP_TIME");
			PlayerPrefs.DeleteKey("DO_VIBRATE_MOBILE");
			PlayerPrefs.DeleteKey("FIRST_TIME_OFFER_TRIGGER_TIME");
		}
		
		[CommandHandler(Description = "Remove profile user if token is valid")]
		public void ResetPlayer()
		{
			// Local preferences are cleared before the server request is sent.
			this.ResetPlayerPrefs();
			CheatServiceRequestVO cheat = new CheatServiceRequestVO((int)CheatEnums.ResetPlayer, this.token);
			this.cheatServiceCommand.Fire(cheat);
		}
		
		[CommandHandler(Description = "Acquired all heroes if token is valid")]
		public void UnlockHeroes()
		{
			CheatServiceRequestVO cheat = new CheatServiceRequestVO((int)CheatEnums.UnlockHeroes, this.token);
			this.cheatServiceCommand.Fire(cheat);
		}

		[CommandHandler(Description = "Add 100 trophies for the leaderboard if token is valid")]
		public void AddTrophies()
		{
			CheatServiceRequestVO cheat = new CheatServiceRequestVO((int)CheatEnums.AddTrophies, this.token);
			this.cheatServiceCommand.Fire(cheat);
		}

		[CommandHandler(Description = "Reset user trophies")]
		public void ResetTrophies()
		{
			CheatServiceRequestVO cheat = new CheatServiceRequestVO((int)CheatEnums.ResetTrophies, this.token);
			this.cheatServiceCommand.Fire(cheat);
		}

		[CommandHandler(Description = "Reset Dummy User Maps")]
		public void ResetDummyUserMaps()
		{
			CheatServiceRequestVO cheat = new CheatServiceRequestVO((int)CheatEnums.ResetDummyUserMaps, this.token);
			this.cheatServiceCommand.Fire(cheat);
		}

		[CommandHandler(Description = "Populate leaderboard")]
		public void PopulateLeaderboard()
		{
			CheatServiceRequestVO cheat = new CheatServiceRequestVO((int)CheatEnums.PopulateLeaderboard, this.token);
			this.cheatServiceCommand.Fire(cheat);
		}

		[CommandHandler(Description = "Refresh Quests Timer")]
		public void RefreshQuestsTimer()
		{
			CheatServiceRequestVO cheat = new CheatServiceRequestVO((int)CheatEnums.RefreshQuestsTimer, this.token);
			this.cheatServiceCommand.Fire(cheat);
		}
		
		[CommandHandler(Description = "Inscrease quality of the game")]
		public void IncreaseQuality()
		{
			QualitySettings.IncreaseLevel();
			// GetQualityLevel returns the index after the change.
			Debug.Log(string.Format("Quality : {0}", QualitySettings.GetQualityLevel()));
		}
		
		[CommandHandler(Description = "Decrease quality of the game")]
		public void DecreaseQuality()
		{
			QualitySettings.DecreaseLevel();
			Debug.Log(string.Format("Quality : {0}", QualitySettings.GetQualityLevel()));
		}

		[CommandHandler(Description = "Update player name")]
		public void UpdatePlayerName(string playerName)
		{
			// Only the minimum length is checked here. The success log means the request was
			// fired, not that the server accepted the name.
			if (playerName.Length >= this.gameDataModel.GameConfigs.PlayerNameMinLength)
			{	SetUserNameRequestVO newName = new SetUserNameRequestVO(playerName);
				setUserNameCommand.Fire(newName);
				Debug.Log("PLAYER NAME UPDATED SUCCESSFULLY");
			}

			else
			{
				Debug.LogWarning("PLAYER NAME INVALID");
			}
		}

        [CommandHandler(Description = "Add time in seconds to battle (longer battle)")]
        public void AddBattleTime(int time)
        {
            // The signal carries the number of seconds to add to the battle timer.
            this.updateTimerSignal.Fire(time);
        }

        [CommandHandler(Description = "Control the defensive spawner")]
        public void ControlDefensiveSpawner(bool doSpawn)
        {
            // The spawner commands only set flags and fire no signal.
            this.gameDataModel.Cheat.isSpawningDefensiveNeeded = doSpawn;
        }

        [CommandHandler(Description = "Control the offensive spawner")]
        public void ControlOffensiveSpawner(bool doSpawn)
        {
            this.gameDataModel.Cheat.isSpawningOffensiveNeeded = doSpawn;
        }

        [CommandHandler(Description = "Max all mothership structure level.")]
        public void MaxMothershipStructure()
        {
            this.cheatServiceCommand.Fire(new CheatServiceRequestVO((int)CheatEnums.UnlockMothership, this.token));
        }

        [CommandHandler(Description = "Unlock campaign")]
        public void UnlockCampaign(int unlockMission)
        {
            // The mission number travels as an extra argument of the request.
            this.cheatServiceCommand.Fire(new CheatServiceRequestVO((int)CheatEnums.UnlockCampaign, this.token, unlockMission));
        }

        [CommandHandler(Description = "Max Player XP")]
        public void MaxPlayerXP()
        {
            this.cheatServiceCommand.Fire(new CheatServiceRequestVO((int)CheatEnums.SetPlayerXP, this.token));
        }
        
        [CommandHandler(Description = "Update environement")]
        public void UpdateEnvironement(int environementId)
        {
            // Subscribes to player initialization only once until the handler runs; the handler
            // unsubscribes itself and clears the flag, so a later call subscribes again.
            if (!this.isEnvironementUpdated)
            {
				this.isEnvironementUpdated = true;
                this.playerModelInitializedSignal += this.UpdateEnvironement;
            }

            // The id waits in this field until the player model initialized signal next fires.
            // Repeated calls before then only overwrite it, so the latest id wins.
            this.environementId = environementId;
            SceneManager.LoadScene("Loading");
        }

		[CommandHandler(Description = "Activate Recording Tool")]
		public void ActivateRecordingTool()
		{
			// At most one tool is created; an existing one found in the scene is left as it is.
			var recordingTool = GameObject.FindObjectOfType<RecordingTool>();

			if (recordingTool == null)
			{
				container.InstantiatePrefabForComponent<RecordingTool>(globalResourcesManager.AssetResources.recordingTool);
			}
		}

		[CommandHandler(Description = "Reset player prefs rate apps")]
		public void ResetRateApp()
		{
			// Removes the same two rate-app keys that ResetPlayerPrefs removes, leaving the other
			// keys in place.
			PlayerPrefs.DeleteKey("RATE_APP_STATUS");
			PlayerPrefs.DeleteKey("NEXT_RATE_APP_TIME");
		}
        /// <summary>
        /// Signal handler for player model initialization. It writes the stored id to the player
        /// model and removes itself, so it runs once per UpdateEnvironement command.
        /// </summary>
        private void UpdateEnvironement()
        {	
			this.playerModelInitializedSignal -= this.UpdateEnvironement;
			this.isEnvironementUpdated = false;
            this.playerModel.EnvironmentId = this.environementId;
        }
        #endregion
    }
}
