// Plain stand-in for the StartApp ad SDK: no ad network here, so no offer ad is ever shown.
using System;

public class StartAppAd
{
    public static readonly StartAppAd instance = new StartAppAd();

    public void showOfferAd() => Console.WriteLine("StartApp: no offer ad shown");
}
