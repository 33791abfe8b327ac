// Stand-in for the Heyzap ads SDK: an ads service, plain; it prints what a device would show.
namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void ShowMediationTestSuite() => UnityEngine.Debug.Log("[ads] the mediation test suite opens");
    }
}
