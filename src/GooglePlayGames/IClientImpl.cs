/*
 * Declares the platform hooks the Play Games client relies on: popup gravity, platform
 * configuration, token client creation and player stats.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{

    interface IClientImpl
    {

        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);

        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// Player stats come back through the callback with a status code, not as a return value.
        /// </summary>
        void GetPlayerStats(IntPtr apiClientPtr, System.Action<CommonStatusCodes, PlayerStats> callback);
    }
}
