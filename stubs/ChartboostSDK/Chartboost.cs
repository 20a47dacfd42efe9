// Stand-in for the Chartboost SDK: the service is never reached here, and a shown interstitial
// is a line on standard output.
namespace ChartboostSDK
{
    using System;

    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        private readonly string name;

        private CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location)
        {
            Console.WriteLine("Chartboost interstitial shown at " + location);
        }
    }
}
