/*
 * Declares the states a chart can report and the interface a chart exposes. Through it, callers
 * reset the chart control, set session and grid drawing, request rebinding or refreshing, access
 * the chart's configuration, and open, close and query supplementary charts by ticker name.
 */
using System.Windows.Forms;
using System.Drawing;
using Melsator.Finance;
using BrareNex.DataFeed;

namespace BrareNex
{
    public enum ChartState
    {
        None, Complete, NeedToSync, Synchronization, Loading, Wait, Offline, Error, HolesPending2Correct, HolesCorrecting,ComplexInvalidTicker
    }
    public interface IChart
    {
        void ResetChartControl();
        

        TimePeriod[] TimePeriods { set;get;}
        bool ShowSessions { get; set; }
        
        Pen SessionsPen { get; set; }
        Pen GridPen { get; set; }


        void NeedRebind();
        void NeedRefresh();


        bool AreAreasInitialized { get; }
        Control ParentControl { get; }

        WinChartConfig WCFG { get; set; }


        void UpdateStateMessage();
        void OpenSupplementaryChart(string sTickerName);
        void CloseSupplementaryChart(string sTickerName);
        /// <summary>
        /// Returns a feed manager for the supplementary chart named by sTicker, the same name used
        /// by OpenSupplementaryChart and CloseSupplementaryChart.
        /// </summary>
        IDataFeedManager GetSupplementaryIQM(string sTicker);
    }
}
