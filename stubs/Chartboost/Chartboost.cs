// Stand-in for the Chartboost ad SDK (not the SDK itself): the one call the game makes, which
// prints that an interstitial ad is shown.
using System;

namespace ChartboostSDK
{
    public static class Chartboost
    {
        public static void showInterstitial(string location)
        {
            Console.WriteLine("[ad] Chartboost interstitial shown at " + location);
        }
    }
}
