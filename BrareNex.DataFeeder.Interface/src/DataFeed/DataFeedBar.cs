/*
 * Holds one price bar for a ticker (open, high, low, close and volume at time DT), tagged with a
 * GUID and the data cycle it belongs to.
 */
using Melsator.Finance;

namespace BrareNex.DataFeed
{
    public class DataFeedBar
    {
        public string GUID;
        public string Ticker;
        public double DT;
        public double Open;
        public double High;
        public double Low;
        public double Close;
        public double Volume;

        public DataCycleBase DCB;

        /// <summary>
        /// Copies each argument into its field; ticker comes before sGUID, so callers must keep
        /// that order to avoid swapping the two strings.
        /// </summary>
        public DataFeedBar(string ticker, string sGUID, double dt, double open, double high, double low, double close, double volume, DataCycleBase DCB)
        {
            Ticker = ticker;
            DT = dt;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            Volume = volume;
            GUID = sGUID;
            this.DCB = DCB;
        }
    }
}
