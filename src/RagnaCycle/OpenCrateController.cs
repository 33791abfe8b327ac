using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RagnaCycle
{
	/// <summary>
	/// The crate being opened, its reward card and the card's UI: the first tap opens the crate, each later one
	/// bumps it; the card comes out (Open, then Bump) a moment into that animation. The rarity effect of the card's
	/// hero shows around the crate.
	/// </summary>
	public class OpenCrateController : MonoBehaviour
	{
		[SerializeField] private Transform crateAnchor;
		[SerializeField] private List<GameObject> rarityEffects;
		/// <summary>When, in the crate's open or bump animation, the card comes out.</summary>
		[SerializeField] private float cardReleaseTime = 0.1f;

		public Transform Card;
		public Vector3 CardStartScale;
		public Vector3 CardStartRotation;
		public Vector3 CardOpenPos;
		public Vector3 CardEndRotation;
		public Vector3 CardEndPos;
		public Renderer CardRenderer;
		public Renderer CardFront;

		public Transform rewardScreen;
		public Transform recapRewardScreen;
		public List<HorizontalLayoutGroup> horizontalLayoutGroupList;
		public Transform cards;
		public RagnaUIText cardCountLabel;
		public GameObject messageGroup;
		public RagnaUIText messageLabel;

		public RectTransform heroGroup;
		public RectTransform heroGroupFooter;
		public RectTransform heroGroupLevel;
		public RectTransform heroGroupIcon;
		public RectTransform heroGroupNameBox;
		public RectTransform heroGroupQuantityBox;
		public RagnaUIText heroNameLabel;
		public RagnaUIText heroTypeLabel;
		public RagnaUIText heroRarityLabel;
		public RagnaUIText heroLevelLabel;
		public RagnaUIText rewardAmountLabel;
		public GameObject heroLevelGroup;
		public GameObject isNewHero;
		public RawImage heroIcon;
		public Image heroRarityBox;
		public Image valueRarityBox;
		public Slider promoteSlider;
		public Image promoteSliderFill;
		public Image promoteIcon;
		public RagnaUIText promoteLabel;

		public RectTransform currencyGroup;
		public RectTransform currencyGroupFooter;
		public RectTransform currencyGroupIcon;
		public RectTransform currencyGroupNameBox;
		public RectTransform currencyGroupQuantityBox;
		public RagnaUIText currencyNameLabel;
		public RagnaUIText currencyRewardAmountLabel;
		public RagnaUIText currencyLabel;
		public RawImage currencyIcon;
		public Slider currencySlider;
		public Image currencySliderFill;
		public Image currencySliderIcon;

		private GameObject crate;
		private bool isOpened;

		public event Action Open;
		public event Action Bump;

		/// <summary>A new crate from the prefab, closed, in place of the last one.</summary>
		public void Init(GameObject cratePrefab)
		{
			Clear();
			crate = Instantiate(cratePrefab, crateAnchor);
			isOpened = false;
		}

		public void Tap()
		{
			if (crate == null)
			{
				return;
			}
			Animate(isOpened ? "Bump" : "Open");
			Invoke(isOpened ? "ReleaseBump" : "ReleaseOpen", cardReleaseTime);
			isOpened = true;
		}

		private void ReleaseOpen()
		{
			if (Open != null)
			{
				Open();
			}
		}

		private void ReleaseBump()
		{
			if (Bump != null)
			{
				Bump();
			}
		}

		/// <summary>The crate is empty.</summary>
		public void End()
		{
			Animate("End");
		}

		public void Clear()
		{
			if (crate != null)
			{
				Destroy(crate);
				crate = null;
			}
		}

		/// <summary>Shows the effect of the rarity, and none for HeroRarity.None.</summary>
		public void UpdateRarityEffect(HeroRarity rarity)
		{
			for (int i = 0; i < rarityEffects.Count; i++)
			{
				rarityEffects[i].SetActive(i == (int)rarity - 1);
			}
		}

		private void Animate(string state)
		{
			var animator = crate == null ? null : crate.GetComponent<Animator>();
			if (animator != null)
			{
				animator.Play(state);
			}
		}
	}
}
