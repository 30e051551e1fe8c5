// Plain stand-in feeder plug-ins: the class names the host creates from the assembly bytes, each
// the shared ReplayFeeder over its own symbol of the ticker.
using BrareNex.Collections;

namespace BrareNex.DataFeed
{
    public class IQFeeder : ReplayFeeder
    {
        protected override EDataFeed Feed { get { return EDataFeed.IQFeed; } }
        protected override string Symbol(ITickerWrapper t) { return t.IQSymbol; }
    }

    public class IQFeederX : IQFeeder
    {
    }

    public class WTFeeder : ReplayFeeder
    {
        protected override EDataFeed Feed { get { return EDataFeed.WTFeed; } }
        protected override string Symbol(ITickerWrapper t) { return t.WTSymbol; }
    }

    public class OTFeeder : ReplayFeeder
    {
        protected override EDataFeed Feed { get { return EDataFeed.OTFeed; } }
        protected override string Symbol(ITickerWrapper t) { return t.OTSymbol; }
    }

    /// <summary>
    /// The host reads IB live data as minute bars: trades build IBLastMinute, and each new minute
    /// flushes the finished one into the minute lists.
    /// </summary>
    public class IBFeeder : ReplayFeeder
    {
        protected override EDataFeed Feed { get { return EDataFeed.IBFeed; } }
        protected override string Symbol(ITickerWrapper t) { return t.IBSymbol; }

        protected override WatchedTicker NewWatchedTicker(ITickerWrapper t)
        {
            return new IBWatchedTicker(t);
        }

        protected override void AddTrade(WatchedTicker wt, System.DateTime dt, double price, double volume)
        {
            IBWatchedTicker ib = (IBWatchedTicker)wt;
            System.DateTime minute = Minute(dt);
            if (ib.IBLastMinute != minute)
            {
                if (ib.IBLastMinute != System.DateTime.MinValue)
                    ib.FlushTicks();
                ib.IBLastMinute = minute;
                ib.IBLMOpen = ib.IBLMHigh = ib.IBLMLow = ib.IBLMClose = price;
                ib.IBLMVolume = volume;
            }
            else
            {
                ib.IBLMHigh = System.Math.Max(ib.IBLMHigh, price);
                ib.IBLMLow = System.Math.Min(ib.IBLMLow, price);
                ib.IBLMClose = price;
                ib.IBLMVolume += volume;
            }
            ib.dLastLiveTimestamp = dt.ToOADate();
        }
    }
}
