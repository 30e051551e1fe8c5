/*
 * Declares the per-ticker settings that feed code works against: which feed serves real-time and
 * history data for the day, minute and tick cycles, a symbol and an enable flag for each of four
 * feeds, the market, price precision, trading sessions, and XML save and load. The Market enum and
 * a uint WindowsRelations enum with fixed values sit beside it.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using Melsator.Finance;

using BrareNex.DataFeed;

namespace BrareNex.Collections
{
	#region Interfaces
	#region ITickerWrapper
	public interface ITickerWrapper
	{
        /// <summary>
        /// Feed selectors are declared twice, under these short e-prefixed names and under the
        /// spelled-out names below; both sets belong to the contract, so an implementer must supply
        /// each.
        /// </summary>
        EDataFeed eMinuteRTDF { get; set; }
        EDataFeed eDayRTDF { get; set; }
        EDataFeed eTickRTDF { get; set; }
        EDataFeed eMinuteHDF { get; set; }
        EDataFeed eDayHDF { get; set; }
        EDataFeed eTickHDF { get; set; }
        string TickerNameTag {get; set;}
        Market Market { get; set; }
        int Precision { get; set; }
        bool UseIQFeed { get; set; }
        bool UseWTFeed { get; set; }
        bool UseIBFeed { get; set; }
        bool UseOTFeed { get; set; }
        string IQSymbol { get; set; }
        string WTSymbol { get; set; }
        string IBSymbol { get; set; }
        string OTSymbol { get; set; }
        List<Session> Sessions { get; set; }
        int ID { get; }
        void Save(XmlElement xEl);
        void Load(XmlElement xEl);
        string DayFileName { get; }
        string MinuteFileName { get; }
        string TickFileName { get; }
        bool IsTicks { get; }
        bool IsMinutes { get; }
        bool IsDays { get; }

        EDataFeed DayRealTimeDF { get; set; }
        EDataFeed MinuteRealTimeDF { get; set; }
        EDataFeed TickRealTimeDF { get; set; }
        EDataFeed DayHistoryDF { get; set; }
        EDataFeed MinuteHistoryDF { get; set; }
        EDataFeed TickHistoryDF { get; set; }

        /// <summary>
        /// These read or assign the real-time and history feed through a DataCycleBase argument
        /// rather than through one of the named per-cycle properties.
        /// </summary>
        EDataFeed GetCorrespondingRTDF(DataCycleBase dcb);
        void SetCorrespondingRTDF(DataCycleBase dcb, EDataFeed eDF);
        EDataFeed GetCorrespondingHDF(DataCycleBase dcb);
        void SetCorrespondingHDF(DataCycleBase dcb, EDataFeed eDF);
	}
	#endregion
	#endregion
	#region Enums
	#region Market
	/// <summary>
	/// Stored as an int in Tickers.xml; spreads use InterContinental.
	/// </summary>
	public enum Market{US=0, InterContinental};
	#endregion
	#endregion
    #region WindowsRelations
    /// <summary>
    /// Each member's value is set explicitly, so the numbers count and the declaration order does
    /// not: reordering these lines changes nothing, while renumbering changes the value every
    /// caller gets.
    /// </summary>
    [Serializable]
    public enum WindowsRelations : uint
    {
        Child = 5,
        EnabledPopup = 6,
        First = 0,
        Last = 1,
        Next = 2,
        Previous = 3,
        Owner = 4
    }
    #endregion
}
