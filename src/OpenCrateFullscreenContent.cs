/*
 * Plays a fullscreen crate opening for one or more crates, revealing each reward on an animated
 * card and then a recap grid before moving on. Init takes a queue of crates and processes them one
 * at a time. Each tap goes through OnClicked, which either fast-forwards the running animation,
 * taps the crate controller, shows the recap or closes. The controller's Open and Bump events
 * drive ShowNextReward, which dequeues the next reward, fills the hero or currency panel and runs
 * PlayTransitionAnim. A shared ReactiveProperty feeds the panel's slider and counter while a tween
 * counts it from the pre-reward value up to the current one. Close either starts the next crate or
 * hands off to level-up, the battle scene or the normal HUD.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using RagnaCycle;
using RagnaCycle.UISignal;
using RagnaCycle.ModelSignal;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Zenject;

public class OpenCrateFullscreenContent : BasePopupContent
{
	/// <summary>
	/// Minimum seconds between two accepted ShowNextReward calls; calls that come sooner are
	/// dropped, so rapid Open and Bump events reveal at most one card per 0.25 s by default.
	/// </summary>
	[SerializeField] float minDelayBetweenOpening       = 0.25f;
	[SerializeField] float cardAnimationTime            = 0.5f;
	[SerializeField] float uiAnimationTime              = 0.3f;
	/// <summary>
	/// Duration of the currency counter tween; hero token counting uses a fixed one second instead.
	/// </summary>
	[SerializeField] float incrementAnimationTime       = 1;
	/// <summary>
	/// Number of recap items per row; the next item wraps to the next HorizontalLayoutGroup in the
	/// controller's list.
	/// </summary>
	[SerializeField] int   nbMaxElementByRow            = 4;

	[Inject] HidePopupSignal                    hidePopupSignal;
	[Inject] GameDataModel                      gameDataModel;
	[Inject] HeroModel                          heroModel;
	[Inject] PlayerModel                        playerModel;
	[Inject] BattleModel                        battleModel;
	[Inject] LoadSceneCommand                   loadSceneCommand;
	[Inject] ResourcesModel<ResourcesVO>        resourcesModel;
	[Inject] ShowHeroUnlockedFullscreenCommand  showHeroUnlockedFullscreenCommand;
	[Inject] ShowLevelUpPlayerFullScreenCommand showLevelUpPlayerFullScreenCommand;
	[Inject] GlobalResourcesManager             globalResourcesManager;
	[Inject] HeroLeftInfoItem.Factory           heroLefFactory;
	[Inject] CurrencyLeftInfoItem.Factory       currencyLeftFactory;
	[Inject] OpenCrateController                openCrateController;
	[Inject] GlobalResourcesManager             globalResources;
	[Inject] SetHUDEnabledSignal                setGameHUDActiveSignal;
	[Inject] OnCreateRewardClose                onCreateRewardClose;
	[Inject] MothershipChangedSignal            mothershipChangedSignal;

	/// <summary>
	/// Rewards of the current crate still to reveal; its count drives the card counter label and
	/// the switch to the recap screen.
	/// </summary>
	Queue<CrateRewardVO> crateContent;
	/// <summary>
	/// Index 0 is used while tokens are below the upgrade price, index 1 once they reach it; the
	/// same holds for promoteIconSprites.
	/// </summary>
	[SerializeField] Sprite[] promoteSliderSprites;
	[SerializeField] Sprite[] promoteIconSprites;
	[SerializeField] Sprite[] currencySliderSprites;
	[SerializeField] Sprite[] currencySliderIconSprites;
	/// <summary>
	/// Indexed directly by currency id, as are the two currency slider arrays.
	/// </summary>
	[SerializeField] Texture2D[] currencyIconSprites;
	/// <summary>
	/// Indexed by hero rarity minus one, so rarity value 1 maps to element 0.
	/// </summary>
	[SerializeField] Sprite[] rarityBoxes;
	Sequence                      showRecapSequence;
	/// <summary>
	/// Panel shown by the previous reveal; PlayTransitionAnim collapses its parts before the next
	/// card. It is set only once a reveal, or its counter tween, finishes.
	/// </summary>
	RectTransform                 activeGroup;
	RectTransform                 nextGroup;
	Tweener                       incrementTweener;
	IDisposable                   disposableObserver;
	Sequence                      openingSequence;
	/// <summary>
	/// Time.time of the last accepted ShowNextReward call, used for the minimum delay check.
	/// </summary>
	float                         timeAtLastRewardShow;
	CrateRewardVO                 nextReward;
	Color                         defaultCardColor;
	/// <summary>
	/// Counter value shown on the active panel. The Setup methods subscribe to it and tween it, and
	/// Close disposes it, so Init creates a fresh one for each crate.
	/// </summary>
	ReactiveProperty<int>         reactiveValue;

	/// <summary>
	/// Set when the recap sequence completes; the next OnClicked then calls Close.
	/// </summary>
	bool isReadyToClose;
	CrateOpeningVO crateOpeningVO;
	/// <summary>
	/// Remaining crates; Close opens the next one from here before leaving the screen.
	/// </summary>
	Queue<CrateOpeningVO> cratesQueue;

	public override Popup Type { get { return Popup.Special; } }

	/// <summary>
	/// The caller's queue is kept and consumed in place: the first crate is dequeued now and the
	/// rest by Close. An empty queue throws on Dequeue.
	/// </summary>
	public void Init(Queue<CrateOpeningVO> list)
	{
		cratesQueue = list;
		Init(cratesQueue.Dequeue());
	}

	void Init(CrateOpeningVO vo)
	{
		// The HUD stays hidden for the whole sequence; only the final branch of Close turns it
		// back on.
		setGameHUDActiveSignal.Fire(false);
		crateOpeningVO = vo;
		ActivateRewardScreen(true);
		// The recap is built from the full reward list before any reward is revealed, and it waits
		// paused.
		CreateRecapScreen();
		openCrateController.Init(globalResources.GetResourceById<GameObject>(vo.Crate.PrefabAssetId));
		openCrateController.Card.localScale = Vector3.zero;
		openCrateController.UpdateRarityEffect(HeroRarity.None);
		isReadyToClose = false;
		// copy list to allow multiple play
		crateContent = new Queue<CrateRewardVO>(vo.Rewards);
		openCrateController.heroGroup.gameObject.SetActive(false);
		openCrateController.currencyGroup.gameObject.SetActive(false);
		// Every panel part starts at zero scale so that PlayTransitionAnim can grow it in.
		openCrateController.heroGroupFooter.localScale = Vector2.zero;
		openCrateController.heroGroupLevel.localScale = Vector2.zero;
		openCrateController.heroGroupIcon.localScale = Vector2.zero;
		openCrateController.heroGroupNameBox.localScale = Vector2.zero;
		openCrateController.heroGroupQuantityBox.localScale = Vector2.zero;
		openCrateController.currencyGroupFooter.localScale = Vector2.zero;
		openCrateController.currencyGroupIcon.localScale = Vector2.zero;
		openCrateController.currencyGroupNameBox.localScale = Vector2.zero;
		openCrateController.currencyGroupQuantityBox.localScale = Vector2.zero;
		openCrateController.cards.gameObject.SetActive(true);
		openCrateController.cards.DOScale(0, 0);
		openCrateController.cardCountLabel.text = crateContent.Count.ToFormattedPrice();
		reactiveValue = new ReactiveProperty<int>();
		// The default card tint comes from rarity entry 1 and is used for currency cards and as
		// the starting tint for hero cards.
		ColorUtility.TryParseHtmlString(gameDataModel.RarityModel.Get(1).HexColor, out defaultCardColor);
		// audio
		audioManager.PauseMusic();
		audioManager.PlaySound(AudioList.CrateFall);
		// added once: removed first, so a later crate does not add them again
		openCrateController.Open -= ShowNextReward;
		openCrateController.Bump -= ShowNextReward;
		openCrateController.Open += ShowNextReward;
		openCrateController.Bump += ShowNextReward;
		// A simulated first tap, so the crate starts opening without user input.
		OnClicked();
	}
	/// <summary>
	/// The two screens are mutually exclusive: true shows the reveal screen, false shows the recap.
	/// </summary>
	void ActivateRewardScreen(bool doActivateRewardScreen)
	{
		openCrateController.rewardScreen.gameObject.SetActive(doActivateRewardScreen);
		openCrateController.recapRewardScreen.gameObject.SetActive(!doActivateRewardScreen);
	}

	void CreateRecapScreen()
	{
		// i is the position within the current row and j is the row index. With four per row,
		// items one to four go to row 0; the fifth makes i 5, so j becomes 1 and i resets to 1.
		int i = 0;
		int j = 0;
		showRecapSequence = DOTween.Sequence().Pause();
		if (openCrateController.horizontalLayoutGroupList == null)
		{
			openCrateController.horizontalLayoutGroupList = new List<HorizontalLayoutGroup>();
		}
		foreach (CrateRewardVO reward in crateOpeningVO.Rewards)
		{
			if (reward.Type == CrateRewardType.Currency)
			{
				CurrencyLeftInfoItem leftItem = currencyLeftFactory.Create();
				Texture2D icon = currencyIconSprites[reward.Value];
				// Currencies without an icon are skipped and take no slot in the grid.
				if (icon  != null)
				{
					if (++i > nbMaxElementByRow)
					{
						j++;
						i = 1;
					}
					// The rows are a fixed list on the controller; once j runs past them the loop
					// stops and the remaining rewards are left out of the recap.
					if (openCrateController.horizontalLayoutGroupList.Count > j)
					{
						leftItem.Init(icon, reward.Amount);
						leftItem.transform.SetParent(openCrateController.horizontalLayoutGroupList[j].transform, false);
						leftItem.visualTransform.localScale = Vector3.zero;
						// Appended tweens play one after another, each item growing from zero to
						// full size in 0.25 s with its own sound.
						showRecapSequence.Append(leftItem.visualTransform.DOScale(1, 0.25f).OnStart(() => { audioManager.PlaySound(AudioList.CratePackYouGot); } ));
					}
					else
					{
						Debug.LogError("Need more horizontal layout");
						break;
					}
				}
			}
			if (reward.Type == CrateRewardType.Tokens)
			{
				HeroLeftInfoItem leftItem = heroLefFactory.Create();
				UserHeroVO vo = heroModel.GetUserHeroVO(reward.Value);
				if (vo != null)
				{
					// For heroes the slot is taken before the icon lookup, so a hero with no icon
					// leaves a gap in its row.
					if (++i > nbMaxElementByRow)
					{
						j++;
						i = 1;
					}
					if (openCrateController.horizontalLayoutGroupList.Count > j)
					{
						Texture2D icon = globalResourcesManager.GetResourceById<Texture2D>(vo.HeroVO.IconId);
						if (icon != null)
						{
							Sprite rarityBox = rarityBoxes[((int)vo.HeroVO.Rarity - 1)];
							leftItem.Init(icon, rarityBox, reward.Amount, vo.IsJustUnlocked);
							leftItem.transform.SetParent(openCrateController.horizontalLayoutGroupList[j].transform, false);
							leftItem.visualTransform.localScale = Vector3.zero;
							showRecapSequence.Append(leftItem.visualTransform.DOScale(1, 0.25f).OnStart(() => { audioManager.PlaySound(AudioList.CratePackYouGot); } ));
						}
					}
					else
					{
						Debug.LogError("Need more horizontal layout");
						break;
					}
				}
			}
		}
		// Closing is allowed only after every recap item has appeared, either by playing through
		// or via Complete in ShowRecapContent.
		showRecapSequence.OnComplete(() =>
		{
			isReadyToClose = true;
		});
	}

	void ShowNextReward()
	{
		// The rarity effect is cleared even when the call is then dropped by the delay check.
		openCrateController.UpdateRarityEffect(HeroRarity.None);
		if (Time.time - timeAtLastRewardShow < minDelayBetweenOpening)
		{
			return;
		}
		timeAtLastRewardShow = Time.time;
		incrementTweener = null;
		// Drops the previous panel's subscription so that only the next Setup method's handler
		// reacts to reactiveValue.
		if(disposableObserver!=null) disposableObserver.Dispose();
		openCrateController.heroGroup.gameObject.SetActive(true);
		openCrateController.currencyGroup.gameObject.SetActive(true);
		// audio
		audioManager.PlaySound(AudioList.CardAppear);
		if (crateContent.Count > 0)
		{
			nextReward = crateContent.Dequeue();
			switch (nextReward.Type)
			{
			case CrateRewardType.Currency : nextGroup = openCrateController.currencyGroup; SetupCurrencyGroup( nextReward.Value, nextReward.Amount); break;
			case CrateRewardType.Tokens   : nextGroup = openCrateController.heroGroup    ; SetupHeroGroup    ( nextReward.Value, nextReward.Amount); break;
			}
		}
		else
		{
			// With no reward left, nextGroup stays null, so PlayTransitionAnim only collapses the
			// previous panel and builds no reveal.
			nextGroup = null;
		}
		if (openCrateController.cards.localScale == Vector3.zero)
		{
			openCrateController.cards.DOScale(1, uiAnimationTime);
		}
		openCrateController.cardCountLabel.text = crateContent.Count.ToFormattedPrice();
		if (crateContent.Count < 1)
		{
			// Called as soon as the last reward is dequeued, while its card is still being
			// revealed.
			openCrateController.End();
		}
		PlayTransitionAnim(nextReward.Value, nextReward.Type);
	}

	/// <summary>
	/// id is a hero id or a currency id, depending on rewardType; it only selects the sound played
	/// when the card lands.
	/// </summary>
	void PlayTransitionAnim(int id, CrateRewardType rewardType)
	{
		if (activeGroup != null)
		{
			if (activeGroup == openCrateController.heroGroup)
			{
				openCrateController.heroGroupFooter.localScale = Vector2.zero;
				openCrateController.heroGroupLevel.localScale = Vector2.zero;
				openCrateController.heroGroupIcon.localScale = Vector2.zero;
				openCrateController.heroGroupNameBox.localScale = Vector2.zero;
				openCrateController.heroGroupQuantityBox.localScale = Vector2.zero;
			}
			else
			{
				openCrateController.currencyGroupFooter.localScale = Vector2.zero;
				openCrateController.currencyGroupIcon.localScale = Vector2.zero;
				openCrateController.currencyGroupNameBox.localScale = Vector2.zero;
				openCrateController.currencyGroupQuantityBox.localScale = Vector2.zero;
			}
		}

		openingSequence = DOTween.Sequence ();
		// The card is reset to its start pose every time, so each reward replays the full flight.
		openCrateController.Card.localScale = openCrateController.CardStartScale;
		openCrateController.Card.localEulerAngles = openCrateController.CardStartRotation;
		openCrateController.Card.localPosition = Vector3.zero;
		if (nextGroup != null)
		{
			// Move, scale and rotation run together, but the rotation is delayed by half the time;
			// with cardAnimationTime 0.5 it starts at 0.25 s and ends at 0.75 s.
			openingSequence.Append(openCrateController.Card.DOLocalMove(openCrateController.CardOpenPos, cardAnimationTime));
			openingSequence.Join(openCrateController.Card.DOScale(1, cardAnimationTime));
			openingSequence.Join(openCrateController.Card.DOLocalRotate(openCrateController.CardEndRotation, cardAnimationTime).
				SetDelay(cardAnimationTime / 2));
			// Sound choice when the card lands: a new hero, a hero that can now promote, or a
			// plain hero. Currencies 0, 2 and 3 each have their own sound, and other ids play
			// none.
			openingSequence.Append(openCrateController.Card.DOLocalMove(openCrateController.CardEndPos, cardAnimationTime / 2).OnComplete(() => {
				if (rewardType == CrateRewardType.Tokens)
				{
					UserHeroVO vo = heroModel.GetUserHeroVO(id);
					if (vo.IsNew)
					{
						audioManager.PlaySound(AudioList.CratePackHeroUnlocked);
					}
					else if (vo.Tokens >= vo.TokenUpgradePrice)
					{
						audioManager.PlaySound(AudioList.CratePackHeroPromotion);
					}
					else
					{
						audioManager.PlaySound(AudioList.CratePackHero);
					}
				}
				else
				{
					if (id == 0) audioManager.PlaySound(AudioList.CratePackBucks);
					if (id == 2) {
						audioManager.PlaySound(AudioList.CratePackIron);
					}else if (id == 3) {
						audioManager.PlaySound(AudioList.CratePackCoins);
					}
				}
			}) );
			if (nextGroup == openCrateController.heroGroup)
			{
				// The icon appears instantly, while the other parts grow together over
				// uiAnimationTime.
				openingSequence.Append(openCrateController.heroGroupIcon.DOScale(1, 0));
				openingSequence.Join(openCrateController.heroGroupFooter.DOScale(1, uiAnimationTime));
				openingSequence.Join(openCrateController.heroGroupLevel.DOScale(1, uiAnimationTime));
				openingSequence.Join(openCrateController.heroGroupNameBox.DOScale(1, uiAnimationTime));
				openingSequence.Join(openCrateController.heroGroupQuantityBox.DOScale(1, uiAnimationTime));
			}
			else
			{
				openingSequence.Append(openCrateController.currencyGroupIcon.DOScale(1, 0));
				openingSequence.Join(openCrateController.currencyGroupFooter.DOScale(1, uiAnimationTime));
				openingSequence.Join(openCrateController.currencyGroupNameBox.DOScale(1, uiAnimationTime));
				openingSequence.Join(openCrateController.currencyGroupQuantityBox.DOScale(1, uiAnimationTime));
			}
			openingSequence.Append(nextGroup.DOScale(1, uiAnimationTime));
		}

		// When a Setup method has built a counter tween, the completion callback plays it after
		// the card animation and hides the card. activeGroup then switches only when counting
		// finishes.
		if (incrementTweener != null)
		{
			openingSequence.OnComplete(() => { incrementTweener.Play(); openCrateController.Card.localScale = Vector3.zero; } );
			if (nextGroup != null)
			{
				incrementTweener.OnComplete(() => { activeGroup = nextGroup; });
			}
		}
		else if (nextGroup != null)
		{
			openingSequence.OnComplete(() => { activeGroup = nextGroup; });
		}
		openingSequence.Play();
	}

	void SetupHeroGroup(int heroId, int amount)
	{
		UserHeroVO heroVo = heroModel.GetUserHeroVO(heroId);
		openCrateController.heroNameLabel.text = heroVo.HeroVO.Name.ToLocalizedString();
		openCrateController.heroTypeLabel.text = heroVo.HeroVO.Type.ToLocalizedString();
		openCrateController.heroRarityLabel.text = "" + gameDataModel.RarityModel.Get((int)heroVo.HeroVO.Rarity).Name.ToLocalizedString();
		openCrateController.rewardAmountLabel.text = "x" + amount.ToFormattedPrice();
		openCrateController.heroLevelGroup.SetActive(heroVo.Level > 0);
		openCrateController.heroLevelLabel.text = heroVo.Level.ToFormattedPrice();
		// Level 0 heroes show the IconDeadId texture and other heroes the normal icon; the card
		// face reuses the same texture.
		openCrateController.heroIcon.texture = globalResourcesManager.GetResourceById<Texture2D>(heroVo.Level == 0 ? heroVo.HeroVO.IconDeadId : heroVo.HeroVO.IconId);
		openCrateController.CardFront.material.mainTexture = openCrateController.heroIcon.texture;
		openCrateController.heroRarityBox.sprite = rarityBoxes [((int)heroVo.HeroVO.Rarity - 1)];
		openCrateController.valueRarityBox.sprite = rarityBoxes [((int)heroVo.HeroVO.Rarity - 1)];
		Color color = defaultCardColor;
		ColorUtility.TryParseHtmlString(gameDataModel.RarityModel.Get((int)heroVo.HeroVO.Rarity).HexColor, out color);
		openCrateController.CardRenderer.material.color = color;
		openCrateController.UpdateRarityEffect(heroVo.HeroVO.Rarity);

		// Each value update recomputes the slider as tokens divided by the upgrade price. With 30
		// tokens, a price of 50 and 10 gained, the counter starts at 20 (slider 0.4) and counts to
		// 30 (slider 0.6); the promote sprites appear once it reaches 50.
		disposableObserver = reactiveValue.Subscribe(x => {
			bool canPromote = x >= heroVo.TokenUpgradePrice;
			openCrateController.promoteSlider.value = (float)x / (float)heroVo.TokenUpgradePrice;
			openCrateController.promoteSliderFill.sprite = canPromote ? promoteSliderSprites[1] : promoteSliderSprites[0];
			openCrateController.promoteIcon.sprite = canPromote ? promoteIconSprites[1] : promoteIconSprites[0];
			openCrateController.promoteLabel.text = string.Format("{0}/{1}", x.ToString(), heroVo.TokenUpgradePrice.ToString());
		});
		string messageLabel = string.Empty;
		openCrateController.isNewHero.SetActive(false);
		// Message priority: just unlocked first, then enough tokens to promote, then still at
		// level 0. The group is shown only when one of these applies.
		if (heroVo.IsJustUnlocked)
		{
			openCrateController.isNewHero.SetActive(true);
			messageLabel = "RC_GENERAL_PANEL_183".ToLocalizedString();
		}
		else if (heroVo.Tokens >= heroVo.TokenUpgradePrice)
		{
			messageLabel = "RC_GENERAL_PANEL_184".ToLocalizedString();
		}
		else if (heroVo.Level == 0)
		{
			messageLabel = "RC_GENERAL_PANEL_185".ToLocalizedString();
		}
		openCrateController.messageLabel.text = messageLabel;
		openCrateController.messageGroup.SetActive(heroVo.IsJustUnlocked || heroVo.Tokens >= heroVo.TokenUpgradePrice || heroVo.Level == 0);

		// Setting the value fires the subscription at once, so the panel shows the pre-reward
		// count before counting starts.
		reactiveValue.Value = heroVo.Tokens - amount;
		incrementTweener = DOTween.To(()=> reactiveValue.Value, x=> reactiveValue.Value = x, heroVo.Tokens, 1);
	}

	void SetupCurrencyGroup(int currencyId, int amount)
	{
		openCrateController.messageGroup.SetActive(false);
		// Only ids 0, 2 and 3 have names; for any other id the label keeps its previous text.
		if(currencyId == 0){
			openCrateController.currencyNameLabel.text = "RC_GENERAL_UI_007".ToLocalizedString();
		} 
		if(currencyId == 2){
			openCrateController.currencyNameLabel.text = "RC_GENERAL_UI_005".ToLocalizedString();
		} else if(currencyId == 3){
			openCrateController.currencyNameLabel.text = "RC_GENERAL_UI_006".ToLocalizedString();
		} 
		openCrateController.currencyRewardAmountLabel.text = "+ " + amount.ToFormattedPrice();
		openCrateController.currencyIcon.texture = currencyIconSprites [currencyId];
		openCrateController.UpdateRarityEffect(HeroRarity.None);
		openCrateController.CardFront.material.mainTexture = openCrateController.currencyIcon.texture;
		openCrateController.currencySliderIcon.sprite = currencySliderIconSprites [currencyId];
		openCrateController.currencySliderFill.sprite = currencySliderSprites [currencyId];
		openCrateController.CardRenderer.material.color = defaultCardColor;
		disposableObserver = reactiveValue.Subscribe(x => {
			openCrateController.currencyLabel.text = x.ToFormattedPrice();
			openCrateController.currencySlider.value = (float)x / (float)resourcesModel.MaxResources.Get((ResourceType)currencyId);
		});
		// The counter starts at the cap when the stock is at or over it, otherwise at the stock
		// minus the reward. With 500 held, 100 gained and a cap of 1000, it counts from 400 to 500
		// and the slider moves from 0.4 to 0.5. With 1200 held and a cap of 1000, it counts from
		// 1000 to 1200.
		reactiveValue.Value = resourcesModel.Resources.Value.Get((ResourceType)currencyId) >= resourcesModel.MaxResources.Get((ResourceType)currencyId) ? resourcesModel.MaxResources.Get((ResourceType)currencyId) : resourcesModel.Resources.Value.Get((ResourceType)currencyId) - amount;
		incrementTweener = DOTween.To(()=> reactiveValue.Value, x=> reactiveValue.Value = x, resourcesModel.Resources.Value.Get((ResourceType)currencyId), incrementAnimationTime);
	}

	void Close()
	{
		foreach (var value in crateOpeningVO.Rewards)
		{
			switch (value.Type)
			{
			case CrateRewardType.Currency:
				break;
			case CrateRewardType.Tokens:
				break;
			}
		}
		// Clears the reveal state so the next crate's first PlayTransitionAnim has no previous
		// panel to collapse.
		activeGroup = null;
		nextReward = null;
		reactiveValue.Dispose();
		openCrateController.cards.gameObject.SetActive(false);
		openCrateController.messageGroup.SetActive(false);
		showRecapSequence = null;
		audioManager.UnpauseMusic();
		// Recap items are destroyed so the rows are empty for the next crate's CreateRecapScreen.
		foreach (var horizontalLayout in openCrateController.horizontalLayoutGroupList)
		{
			Transform horizontalTransform = horizontalLayout.transform;
			foreach (Transform child in horizontalTransform)
			{
				GameObject.Destroy(child.gameObject);
			}
		}

		// Looked up before branching; the hero is shown after the next crate starts or after the
		// popup hides, but not in the level-up or battle branches.
		HeroVO justUnlockedHero = heroModel.CheckHasJustUnlockedHeroes();
		// Exit order: more crates first, then a pending level-up, then a return to the Game scene
		// if a battle is active, else a plain popup close.
		if (cratesQueue.Count > 0)
		{
			openCrateController.Clear();
			Init(cratesQueue.Dequeue());
			if(justUnlockedHero != null) showHeroUnlockedFullscreenCommand.Fire(justUnlockedHero);
		}
		else if (playerModel.IsLevelUpPending)
		{
			mothershipChangedSignal.Fire();
			showLevelUpPlayerFullScreenCommand.Fire();
			playerModel.ConsumeLevelUp();
		}
		else if(battleModel.IsActive)
		{
			loadSceneCommand.Fire("Game");
		}
		else
		{
			hidePopupSignal.Fire(Popup.Special);
			setGameHUDActiveSignal.Fire(true);
			openCrateController.gameObject.SetActive(false);
			onCreateRewardClose.Fire();
			if(justUnlockedHero != null) showHeroUnlockedFullscreenCommand.Fire(justUnlockedHero);
		}
	}

	void ShowRecapContent()
	{
		// A second call while the recap is still appearing completes it at once, which also sets
		// isReadyToClose through the sequence's completion callback.
		ActivateRewardScreen(false);
		if (showRecapSequence.IsPlaying())
		{
			showRecapSequence.Complete();
		}
		else
		{
			showRecapSequence.Play();
		}
	}

	public void OnClicked()
	{
		// A tap during a reveal fast-forwards it: the counter tween is completed first, then the
		// sequence, whose completion callback then runs.
		if (openingSequence != null && openingSequence.IsPlaying())
		{
			if (incrementTweener != null && incrementTweener.IsPlaying())
			{
				incrementTweener.Complete();
			}
			openingSequence.Complete();
		}
		else
		{
			// Taps reach the controller only while rewards remain. The next reveal comes through
			// the controller's Open or Bump events, which ShowNextReward listens to.
			if (crateContent.Count > 0)
			{
				openCrateController.Tap();
			}
			if (isReadyToClose)
			{
				Close();
			}
			else if (crateContent.Count == 0)
			{
				openCrateController.UpdateRarityEffect(HeroRarity.None);
				ShowRecapContent();
			}
		}
	}
}
