// Stand-in for the ad service, which can't be had here: it prints which ad would show.
using System;

public static partial class Kaizen
{
    public static class Ads
    {
        public static void ShowLevelFailedAd()
        {
            Console.WriteLine("[ad] ShowLevelFailedAd");
        }

        public static void ShowLevelCompleteAd()
        {
            Console.WriteLine("[ad] ShowLevelCompleteAd");
        }

        public static void ShowBackToMainAd()
        {
            Console.WriteLine("[ad] ShowBackToMainAd");
        }
    }
}
