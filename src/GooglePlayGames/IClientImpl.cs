/*
 * Internal contract for platform-specific work: building a native platform configuration from
 * client settings, creating a token client, fetching player stats through a status-and-stats
 * callback, and setting the popup gravity.
 */
using System;
using GooglePlayGames.BasicApi;
using Com.Google.Android.Gms.Games.Stats;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
	internal interface IClientImpl
	{
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig );

	    TokenClient CreateTokenClient( bool reset );

		void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

    	void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
