using System;
using System.Collections.Generic;

namespace Zendenor
{
	/// <summary>
	/// Product shop manager interface.
	/// </summary>
	public interface IProductShopManager
	{
		/// <summary>
		/// Gets the product list.
		/// </summary>
		/// <value>The product list.</value>
		IDictionary<string, ProductVO> ProductList { get; }

		/// <summary>
		/// Load the specified product list.
		/// </summary>
		/// <param name="list">List.</param>
		void Load(IList<ProductVO> list);

		/// <summary>
		/// Purchase the specified product.
		/// </summary>
		/// <param name="id">Product identifier.</param>
		/// <param name="callback">Callback.</param>
		void Purchase(string id, Action<ProductPurchaseResultVO> callback);

		/// <summary>
		/// Confirms the purchase of the specified product.
		/// </summary>
		/// <param name="id">Product identifier.</param>
		void ConfirmPurchase(string id);
	}
}
