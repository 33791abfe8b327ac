using UnityEngine;
using UnityEngine.UI;

namespace RagnaCycle
{
	/// <summary>
	/// A hero's tokens won, in the crate's recap: its icon framed by its rarity, the amount, and whether the
	/// hero is new.
	/// </summary>
	public class HeroLeftInfoItem : MonoBehaviour
	{
		public Transform visualTransform;
		[SerializeField] private RawImage icon;
		[SerializeField] private Image rarityBox;
		[SerializeField] private RagnaUIText amountLabel;
		[SerializeField] private GameObject newLabel;

		public void Init(Texture2D heroIcon, Sprite rarity, int amount, bool isNew)
		{
			icon.texture = heroIcon;
			rarityBox.sprite = rarity;
			amountLabel.text = "x" + amount.ToFormattedPrice();
			newLabel.SetActive(isNew);
		}

		public class Factory : Zenject.Factory<HeroLeftInfoItem> { }
	}
}
