using Melsator.Finance;

namespace BrareNex.DataFeed
{
    /// <summary>
    /// One history request: PeriodsBack periods of the cycle CycleBase for symbol Ticker, asked
    /// for by the chart sGUID.
    /// </summary>
    public class HistoryQueueItem : IHistoryQueueItem
    {
        private string ticker;
        private string guid;
        private DataCycleBase cycleBase;
        private uint periodsBack;

        public HistoryQueueItem(string symbol, string sGUID, DataCycleBase dcb, uint periods)
        {
            ticker = symbol;
            guid = sGUID;
            cycleBase = dcb;
            periodsBack = periods;
        }

        public string Ticker { get { return ticker; } }
        public string sGUID { get { return guid; } }
        public DataCycleBase CycleBase { get { return cycleBase; } }
        public uint PeriodsBack { get { return periodsBack; } }
    }
}
