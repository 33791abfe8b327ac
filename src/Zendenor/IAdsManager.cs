using System;

namespace Zendenor
{
	/// <summary>
	/// Ads manager interface.
	/// </summary>
	public interface IAdsManager
	{
		/// <summary>
		/// Initialize the specified appId and secret.
		/// </summary>
		/// <param name="appId">App identifier.</param>
		/// <param name="secret">Secret.</param>
		void Init(string appId, string secret);

        /// <summary>
        /// Shows the rewarded video ads.
        /// </summary>
		void ShowRewardedVideoAds(Action<bool> callback);

        /// <summary>
        /// Preloads the rewarded video ads.
        /// </summary>
        void PreloadRewardedVideoAds();

        /// <summary>
        /// Determines whether this instance is rewarded video ads available.
        /// </summary>
        /// <returns><c>true</c> if this instance is rewarded video ads available; otherwise, <c>false</c>.</returns>
        bool IsRewardedVideoAdsAvailable();
	}
}
