using UnityEngine;
using UnityEngine.UI;

namespace RagnaCycle
{
	/// <summary>
	/// A currency won, in the crate's recap: its icon and amount.
	/// </summary>
	public class CurrencyLeftInfoItem : MonoBehaviour
	{
		public Transform visualTransform;
		[SerializeField] private RawImage icon;
		[SerializeField] private RagnaUIText amountLabel;

		public void Init(Texture2D currencyIcon, int amount)
		{
			icon.texture = currencyIcon;
			amountLabel.text = "x" + amount.ToFormattedPrice();
		}

		public class Factory : Zenject.Factory<CurrencyLeftInfoItem> { }
	}
}
