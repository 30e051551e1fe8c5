/*
 * Keeps per-instrument configuration for market data and the list that holds it. TickerWrapper
 * stores a symbol for each of four feeds, six feed selectors (real-time and history, each for day,
 * minute and tick cycles) and expiry-roll state. It writes these as attributes of an XML element
 * and maps a data cycle to the matching selector or on-disk data file. FakeWrapper answers every
 * query of the same shape with an undefined, false or empty value. TickerCollection holds tickers
 * and spreads together, saves and loads them as one XML file while keeping BaseWrapper.iLastID
 * above every loaded ID, and derives a spread's history range from its two legs. TickerGroup and
 * GroupCollection form a tree of named groups.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using BrareNex.DataFeed;
using BrareNex;
using Melsator.Finance;


namespace BrareNex.Collections {
    #region Interface

    /// <summary>
    /// Most properties read or write one backing field; the real logic is in Save/Load, the
    /// cycle-to-selector switches, the expiry roll and the history-date lookups.
    /// </summary>
    public class TickerWrapper: BaseWrapper,ITickerWrapper
    {
        /// <summary>
        /// One symbol per feed; they are independent of each other, and only the IBSymbol setter
        /// has a side effect (restarting the roll count).
        /// </summary>
        string sIQSymbol=""; 
        string sWTSymbol="";
        string sIBSymbol="";
        string sOTSymbol="";

        /// <summary>
        /// Upper bound on rolls counted in iMonthRolls; GetNextIBExpiritySymbol returns null once
        /// the counter reaches it, so the default 12 allows twelve counted rolls.
        /// </summary>
        int iMaxMonthsToRoll=12;
        bool bAutoRollExpirity=true;

        string sTransformation="";


        /// <summary>
        /// Six selectors, one for each pairing of real-time or history with day, minute or tick;
        /// GetCorrespondingRTDF and GetCorrespondingHDF pick among them by cycle, and Save stores
        /// each one as its integer value.
        /// </summary>
        private EDataFeed _eMinuteRTDF;
        private EDataFeed _eDayRTDF;
        private EDataFeed _eTickRTDF;

        private EDataFeed _eMinuteHDF;
        private EDataFeed _eDayHDF;
        private EDataFeed _eTickHDF;

        bool bIQFeed=false;
        bool bWTFeed=false;           
        bool bIBFeed=false;
        bool bOTFeed = false; 

        /// <summary>
        /// Rolls done by GetNextIBExpiritySymbol since the last reset; it is reset by setting
        /// MaxMonthsToRoll or by changing IBSymbol, but not by Load, and it is never saved.
        /// </summary>
        int iMonthRolls=0; 

        bool bTransformation=false; 

        #region Properties

        /// <summary>
        /// These six properties and the six in the Feed Setup region share the same backing fields,
        /// so either name reads and writes the same selector.
        /// </summary>
        public EDataFeed eMinuteRTDF
        {
            set { _eMinuteRTDF = value; }
            get { return _eMinuteRTDF; }
        }
        public EDataFeed eDayRTDF
        {
            set { _eDayRTDF = value; }
            get { return _eDayRTDF; }
        }
        public EDataFeed eTickRTDF
        {
            set { _eTickRTDF = value; }
            get { return _eTickRTDF; }
        }
        public EDataFeed eMinuteHDF
        {
            set { _eMinuteHDF = value; }
            get { return _eMinuteHDF; }
        }
        public EDataFeed eDayHDF
        {
            set { _eDayHDF = value; }
            get { return _eDayHDF; }
        }
        public EDataFeed eTickHDF
        {
            set { _eTickHDF = value; }
            get { return _eTickHDF; }
        }

        /// <summary>
        /// Setting the limit also restarts counting, so a new limit always grants a full allowance
        /// even if the old counter had already passed it.
        /// </summary>
        public int MaxMonthsToRoll
        {
            set
            {
                iMaxMonthsToRoll = value;
                iMonthRolls = 0;
            }
            get
            {
                return iMaxMonthsToRoll;
            }
        }
        public bool AutoRollExpirity
        {
            set
            {
                bAutoRollExpirity = value;
            }
            get
            {
                return bAutoRollExpirity;
            }
        }

        public bool UseIQFeed
        {
            get { return bIQFeed; }
            set { bIQFeed = value; }
        }
        public bool UseWTFeed
        {
            get { return bWTFeed; }
            set { bWTFeed = value; }
        }
        public bool UseIBFeed
        {
            get { return bIBFeed; }
            set { bIBFeed = value; } 
        }
        public bool UseOTFeed 
        { 
            get { return bOTFeed; } 
            set { bOTFeed = value; } 
        }

        public string IQSymbol
        {
            get { return sIQSymbol; }
            set { sIQSymbol = value; }
        }
        public string WTSymbol
        {
            get { return sWTSymbol; }
            set { sWTSymbol = value; }
        }
        public string IBSymbol
        {
            get { return sIBSymbol; }
            set 
            { 
                // Only a different symbol restarts the roll count; assigning the same string again
                // keeps the counter, so it does not re-enable rolling once the limit is reached.
                if (sIBSymbol != value)
                    iMonthRolls = 0;
                sIBSymbol = value; 
            }
        }
        public string OTSymbol 
        {
            get { return sOTSymbol; }
            set { sOTSymbol = value; }
        }


        public bool UseTransformation
        {
            get { return bTransformation; }
            set { bTransformation = value; } 
        }
        public string Transformation
        {
            get { return sTransformation; }
            set { sTransformation = value; }
        }
 

        #endregion


        


        /// <summary>
        /// bNextID is passed straight to BaseWrapper; TickerCollection.Load passes false and then
        /// relies on the ID the loaded wrapper reports.
        /// </summary>
        public TickerWrapper(bool bNextID):base(bNextID)
        {
 
        }


        /// <summary>
        /// Writes every setting after the base attributes; booleans go through bool.ToString
        /// (True/False), which bool.Parse in Load accepts, and selectors are written as their
        /// integer values.
        /// </summary>
        public override void Save(XmlElement xEl)
        {
            base.Save(xEl);

            xEl.SetAttribute("UseIQFeed", bIQFeed.ToString());
            xEl.SetAttribute("UseIBFeed", bIBFeed.ToString());
            xEl.SetAttribute("UseOTFeed", bOTFeed.ToString());
            // The WT flag and symbol are stored under the Yahoo attribute names, and Load reads
            // the same names, so renaming either side breaks round-tripping of existing files.
            xEl.SetAttribute("UseYahooFeed", bWTFeed.ToString());

            xEl.SetAttribute("IQFeedSymbol", sIQSymbol);
            xEl.SetAttribute("IBSymbol", sIBSymbol);
            xEl.SetAttribute("OTSymbol", sOTSymbol);            
            xEl.SetAttribute("YahooSymbol", sWTSymbol);
    
            xEl.SetAttribute("sTransformation", sTransformation);
            xEl.SetAttribute("bTransformation", bTransformation.ToString());

            xEl.SetAttribute("eDayRTDF", ((int)eDayRTDF).ToString());
            xEl.SetAttribute("eMinuteRTDF", ((int)eMinuteRTDF).ToString());
            xEl.SetAttribute("eTickRTDF", ((int)eTickRTDF).ToString());

            xEl.SetAttribute("eDayHDF", ((int)eDayHDF).ToString());
            xEl.SetAttribute("eMinuteHDF", ((int)eMinuteHDF).ToString());
            xEl.SetAttribute("eTickHDF", ((int)eTickHDF).ToString());

            xEl.SetAttribute("bAutoRollExpirity", bAutoRollExpirity.ToString());
            xEl.SetAttribute("iMaxMonthsToRoll", iMaxMonthsToRoll.ToString());
        }

        /// <summary>
        /// Each attribute is read in its own try, so a missing or malformed one leaves that field
        /// at its current value while the rest still load. GetAttribute returns an empty string for
        /// a missing attribute: bool.Parse and int.Parse then throw and the value is skipped,
        /// whereas the string fields are simply set to empty.
        /// </summary>
        public override void Load(XmlElement xEl)
        {
            base.Load(xEl);

            try 
            {
                bIQFeed = bool.Parse(xEl.GetAttribute("UseIQFeed"));
            }
            catch{}
            try 
            {
                bIBFeed = bool.Parse(xEl.GetAttribute("UseIBFeed"));
            }
            catch{}
            try 
            {
                bOTFeed = bool.Parse(xEl.GetAttribute("UseOTFeed"));
            }
            catch{}

            try 
            {
                bWTFeed = bool.Parse(xEl.GetAttribute("UseYahooFeed"));
            }
            catch{}

            try
            {
                sIQSymbol = xEl.GetAttribute("IQFeedSymbol");
            }
            catch { }
            try
            {
                // Assigns the field directly and bypasses the IBSymbol setter, so loading does not
                // reset iMonthRolls.
                sIBSymbol = xEl.GetAttribute("IBSymbol");
            }
            catch { }
            try
            {
                sOTSymbol = xEl.GetAttribute("OTSymbol");
            }
            catch { }
            try
            {
                sWTSymbol = xEl.GetAttribute("YahooSymbol");
            }
            catch { }

            try
            {
                sTransformation = xEl.GetAttribute("sTransformation");
            }
            catch { }
            
            try
            {
                bTransformation = bool.Parse(xEl.GetAttribute("bTransformation"));
            }
            catch { }

            try 
            { 
                // Must match the (int) casts in Save; renumbering EDataFeed members changes what
                // previously saved files mean.
                eDayRTDF = (EDataFeed)int.Parse(xEl.GetAttribute("eDayRTDF"));
            }
            catch { } 
            try
            { 
                eMinuteRTDF = (EDataFeed)int.Parse(xEl.GetAttribute("eMinuteRTDF")); 
            } 
            catch { }
            try
            {
                eTickRTDF = (EDataFeed)int.Parse(xEl.GetAttribute("eTickRTDF"));
            }     
            catch { }
            
            try
            { 
                eDayHDF = (EDataFeed)int.Parse(xEl.GetAttribute("eDayHDF")); 
            }     
            catch { }
            try
            { 
                eMinuteHDF = (EDataFeed)int.Parse(xEl.GetAttribute("eMinuteHDF"));
            }    
            catch { }
            try
            {
                eTickHDF = (EDataFeed)int.Parse(xEl.GetAttribute("eTickHDF"));
            }     
            catch { }

            try
            {
                iMaxMonthsToRoll = int.Parse(xEl.GetAttribute("iMaxMonthsToRoll"));
            }
            catch { }
            try
            {
                bAutoRollExpirity = bool.Parse(xEl.GetAttribute("bAutoRollExpirity"));
            }
            catch { }
        }







        #region DataFiles

        /// <summary>
        /// Data files live under ConfigPath in a Data subfolder and are named by a cycle letter
        /// plus the ID padded to six digits: ID 42 gives Data\D000042, Data\M000042 and
        /// Data\T000042. The path is rebuilt on every access, so it follows later changes to
        /// ConfigPath or ID.
        /// </summary>
        public string DayFileName
        {
            get
            {
                return System.IO.Path.Combine(BrareNexGlobalSettings.ConfigPath, "Data\\D" + ID.ToString("D6"));
            }
        }
        public string MinuteFileName
        {
            get
            {
                return System.IO.Path.Combine(BrareNexGlobalSettings.ConfigPath, "Data\\M" + ID.ToString("D6"));
            }
        }
        public string TickFileName
        {
            get
            {
                return System.IO.Path.Combine(BrareNexGlobalSettings.ConfigPath, "Data\\T" + ID.ToString("D6"));
            }
        }
        /// <summary>
        /// The Is* properties probe the file system on every read and report only whether the file
        /// exists, not whether it holds any data.
        /// </summary>
        public bool IsTicks
        {
            get
            {
                return System.IO.File.Exists(this.TickFileName);
            }
        }
        public bool IsMinutes
        {
            get
            {
                return System.IO.File.Exists(this.MinuteFileName);
            }
        }
        public bool IsDays
        {
            get
            {
                return System.IO.File.Exists(this.DayFileName);
            }
        }
        #endregion

        #region Feed Setup

        // ---  REALTIME FEEDS ---
        public EDataFeed DayRealTimeDF
        {
            get { return eDayRTDF; }
            set { eDayRTDF = value; }
        }
        public EDataFeed MinuteRealTimeDF
        {
            get { return eMinuteRTDF; }
            set { eMinuteRTDF = value; }
        }
        public EDataFeed TickRealTimeDF
        {
            get { return eTickRTDF; }
            set { eTickRTDF = value; }
        }

        // ---  HISTORY FEEDS ---
        public EDataFeed DayHistoryDF
        {
            get { return eDayHDF; }
            set { eDayHDF = value; }
        }
        public EDataFeed MinuteHistoryDF
        {
            get { return eMinuteHDF; }
            set { eMinuteHDF = value; }
        }
        public EDataFeed TickHistoryDF
        {
            get { return eTickHDF; }
            set { eTickHDF = value; }
        }
        #endregion

        #region DataFeed logic

        /// <summary>
        /// Day1 through Month share the day selector, and Minute1 and Minute5 share the minute
        /// selector. Any other cycle, Level1 included, yields dfUndefined, although
        /// FirstHistoryDate and LastHistoryDate route Level1 to the tick file.
        /// </summary>
        public EDataFeed GetCorrespondingRTDF(DataCycleBase dcb)
        {
            switch (dcb)
            {
                case DataCycleBase.Day1:
                case DataCycleBase.Day2:
                case DataCycleBase.Day3:
                case DataCycleBase.Day5:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                    return eDayRTDF;
                case DataCycleBase.Minute1:
                case DataCycleBase.Minute5:
                    return eMinuteRTDF;
                case DataCycleBase.Tick:
                    return eTickRTDF;
                default:
                    return EDataFeed.dfUndefined;
            }
        }

        /// <summary>
        /// Uses the same grouping as GetCorrespondingRTDF; a cycle outside those groups is ignored,
        /// so a later get for it still returns dfUndefined.
        /// </summary>
        public void SetCorrespondingRTDF(DataCycleBase dcb, EDataFeed eDF)
        {
            switch (dcb)
            {
                case DataCycleBase.Day1:
                case DataCycleBase.Day2:
                case DataCycleBase.Day3:
                case DataCycleBase.Day5:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                    eDayRTDF = eDF;
                    break;
                case DataCycleBase.Minute1:
                case DataCycleBase.Minute5:
                    eMinuteRTDF = eDF; 
                    break;
                case DataCycleBase.Tick:
                    eTickRTDF = eDF;
                    break;
            }
        }

        /// <summary>
        /// History counterpart of GetCorrespondingRTDF, with the same cycle grouping and the same
        /// dfUndefined fallback.
        /// </summary>
        public EDataFeed GetCorrespondingHDF(DataCycleBase dcb)
        {
            switch (dcb)
            {
                case DataCycleBase.Day1:
                case DataCycleBase.Day2:
                case DataCycleBase.Day3:
                case DataCycleBase.Day5:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                    return eDayHDF;
                case DataCycleBase.Minute1:
                case DataCycleBase.Minute5:
                    return eMinuteHDF;
                case DataCycleBase.Tick:
                    return eTickHDF;
                default:
                    return EDataFeed.dfUndefined;
            }
        }

        /// <summary>
        /// Mirrors SetCorrespondingRTDF for the history selectors; unmatched cycles change nothing.
        /// </summary>
        public void SetCorrespondingHDF(DataCycleBase dcb, EDataFeed eDF)
        {
            switch (dcb)
            {
                case DataCycleBase.Day1:
                case DataCycleBase.Day2:
                case DataCycleBase.Day3:
                case DataCycleBase.Day5:
                case DataCycleBase.Week:
                case DataCycleBase.Month:
                    eDayHDF = eDF;
                    break;
                case DataCycleBase.Minute1:
                case DataCycleBase.Minute5:
                    eMinuteHDF = eDF;
                    break;
                case DataCycleBase.Tick:
                    eTickHDF = eDF;
                    break;
            }
        }


        #endregion
        


        #region IB related Expirities logic
        /// <summary>
        /// Returns the given symbol with its year-month expiry advanced by one month, or null when
        /// auto-roll is off or iMonthRolls has reached iMaxMonthsToRoll. It works on the argument,
        /// not on IBSymbol, and leaves IBSymbol unchanged; the caller decides whether to store the
        /// result.
        /// </summary>
        public string GetNextIBExpiritySymbol(string sSymbol)
        {
            if (!AutoRollExpirity)
                return null;

            if (iMonthRolls >= iMaxMonthsToRoll)
                return null;

            // The expiry is the second of three dash-separated parts or the third of four. Any
            // other part count returns the input unchanged without counting a roll.
            string[] sp = sSymbol.Split(new char[] { '-' });
            string s_exp = "";
            if (sp.Length == 3)
                s_exp = sp[1];
            else if (sp.Length == 4)
                s_exp = sp[2];
            else
                return sSymbol;

           
            // Only five- or six-character expiries are rolled: the first four characters are the
            // year and the rest the month. For X-123412-Y the year is 1234 and the month 12; the
            // month becomes 13 and wraps to 01 with the year carried, giving X-123501-Y. X-12343-Y
            // gives X-123404-Y, because the month is re-padded to two digits.
            if (s_exp != "")
                if (s_exp.Length == 5 || s_exp.Length == 6)
                    try
                    {
                        int yyyy = int.Parse(s_exp.Substring(0, 4));
                        int mm = int.Parse(s_exp.Substring(4));
                        mm++;
                        // The modulo is applied only when mm > 12, so a month that becomes 12
                        // stays 12 instead of turning into 0.
                        int mm1 = (mm > 12 ? mm % 12 : mm);
                        int yyyy1 = yyyy + (mm > 12 ? 1 : 0);
                        s_exp = yyyy1.ToString("D4") + mm1.ToString("D2");
                    }
                    catch
                    {
                    }
            // If parsing failed or the expiry had another length, s_exp is unchanged, yet the
            // symbol is rejoined and the roll is still counted, so repeated failures use up the
            // allowance and finally produce null.
            if(sp.Length==3)
                sp[1]=s_exp;
            else if (sp.Length == 4)
                sp[2]=s_exp;

            sSymbol = string.Join("-", sp);
            iMonthRolls++;
            return sSymbol;
        }
        #endregion


        #region Auxilary
        /// <summary>
        /// Reads the first stored date from the data file for the cycle's group, with Level1
        /// sharing the tick file. Any other cycle returns DateTime.MinValue, which
        /// TickerCollection.FirstHistoryDate treats as no range.
        /// </summary>
        public DateTime FirstHistoryDate(Melsator.Finance.DataCycleBase dcb)
        {
            switch (dcb)
            {
                case Melsator.Finance.DataCycleBase.Day1:
                case Melsator.Finance.DataCycleBase.Day2:
                case Melsator.Finance.DataCycleBase.Day3:
                case Melsator.Finance.DataCycleBase.Day5:
                case Melsator.Finance.DataCycleBase.Week:
                case Melsator.Finance.DataCycleBase.Month:
                    return BrareNex.Aux.FirstHistDate(DayFileName);
                case Melsator.Finance.DataCycleBase.Minute1:
                case Melsator.Finance.DataCycleBase.Minute5:
                    return BrareNex.Aux.FirstHistDate(MinuteFileName);
                case Melsator.Finance.DataCycleBase.Tick:
                case Melsator.Finance.DataCycleBase.Level1:
                    return BrareNex.Aux.FirstHistDate(TickFileName);

                default:
                    return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Uses LastBarDate for the bar files and LastTickDate for the tick file. The fallback is
        /// DateTime.MaxValue, the opposite end from FirstHistoryDate, and
        /// TickerCollection.LastHistoryDate tests for exactly that value.
        /// </summary>
        public DateTime LastHistoryDate(Melsator.Finance.DataCycleBase dcb)
        {
            switch (dcb)
            {
                case Melsator.Finance.DataCycleBase.Day1:
                case Melsator.Finance.DataCycleBase.Day2:
                case Melsator.Finance.DataCycleBase.Day3:
                case Melsator.Finance.DataCycleBase.Day5:
                case Melsator.Finance.DataCycleBase.Week:
                case Melsator.Finance.DataCycleBase.Month:
                    return BrareNex.Aux.LastBarDate(DayFileName);
                case Melsator.Finance.DataCycleBase.Minute1:
                case Melsator.Finance.DataCycleBase.Minute5:
                    return BrareNex.Aux.LastBarDate(MinuteFileName);
                case Melsator.Finance.DataCycleBase.Tick:
                case Melsator.Finance.DataCycleBase.Level1:
                    return BrareNex.Aux.LastTickDate(TickFileName);

                default:
                    return DateTime.MaxValue;
            }
        }
        #endregion
    }

    /// <summary>
    /// Inert wrapper: Load and Save do nothing, setters discard their value, and getters return
    /// dfUndefined, false or empty strings, so it can sit wherever an ITickerWrapper is expected
    /// without any feed or data file behind it.
    /// </summary>
    public class FakeWrapper : BaseWrapper,ITickerWrapper
    {
        public FakeWrapper():base(false)
        {

        }

        public override void Load(System.Xml.XmlElement xEl)
        {
        }

        public override void Save(System.Xml.XmlElement xEl)
        {
        }

        #region Properties

        /// <summary>
        /// Because the setters are empty, a value that is written is lost and the next read returns
        /// the fixed result.
        /// </summary>
        public EDataFeed eMinuteRTDF
        {
            set { }
            get { return  EDataFeed.dfUndefined; }
        }
        public EDataFeed eDayRTDF
        {
            set { }
            get { return EDataFeed.dfUndefined;}
        }
        public EDataFeed eTickRTDF
        {
            set { }
            get { return EDataFeed.dfUndefined; }
        }
        public EDataFeed eMinuteHDF
        {
            set { }
            get { return EDataFeed.dfUndefined; }
        }
        public EDataFeed eDayHDF
        {
            set { }
            get { return EDataFeed.dfUndefined; }
        }
        public EDataFeed eTickHDF
        {
            set { }
            get { return EDataFeed.dfUndefined;}
        }



        public bool UseIQFeed
        {
            get { return false; }
            set { }
        }
        public bool UseWTFeed
        {
            get { return false; }
            set { }
        }
        public bool UseIBFeed
        {
            get { return false; }
            set { }
        }
        public bool UseOTFeed
        {
            get { return false; }
            set { }
        }

        public string IQSymbol
        {
            get { return string.Empty; }
            set { }
        }
        public string WTSymbol
        {
            get { return string.Empty; }
            set { }
        }
        public string IBSymbol
        {
            get { return string.Empty; }
            set { }
        }
        public string OTSymbol
        {
            get { return string.Empty; }
            set { }
        }

        #endregion

        #region DataFiles

        /// <summary>
        /// Empty names paired with false Is* flags report that this wrapper has no data file.
        /// </summary>
        public string DayFileName
        {
            get
            {
                return string.Empty;
            }
        }
        public string MinuteFileName
        {
            get
            {
                return string.Empty;
            }
        }
        public string TickFileName
        {
            get
            {
                return string.Empty;
            }
        }
        public bool IsTicks
        {
            get
            {
                return false;
            }
        }
        public bool IsMinutes
        {
            get
            {
                return false;
            }
        }
        public bool IsDays
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Feed Setup

        // ---  REALTIME FEEDS ---
        public EDataFeed DayRealTimeDF
        {
            get { return EDataFeed.dfUndefined; }
            set { }
        }
        public EDataFeed MinuteRealTimeDF
        {
            get { return EDataFeed.dfUndefined; }
            set { }
        }
        public EDataFeed TickRealTimeDF
        {
            get { return EDataFeed.dfUndefined; }
            set { }
        }

        // ---  HISTORY FEEDS ---
        public EDataFeed DayHistoryDF
        {
            get { return EDataFeed.dfUndefined; }
            set { }
        }
        public EDataFeed MinuteHistoryDF
        {
            get { return EDataFeed.dfUndefined; }
            set { }
        }
        public EDataFeed TickHistoryDF
        {
            get { return EDataFeed.dfUndefined; }
            set { }
        }
        #endregion

        #region DataFeed logic

        /// <summary>
        /// Every cycle maps to dfUndefined, the same value TickerWrapper returns for cycles it does
        /// not group.
        /// </summary>
        public EDataFeed GetCorrespondingRTDF(DataCycleBase dcb)
        {
            return EDataFeed.dfUndefined;
        }

        public void SetCorrespondingRTDF(DataCycleBase dcb, EDataFeed eDF)
        {
        }

        public EDataFeed GetCorrespondingHDF(DataCycleBase dcb)
        {
            return EDataFeed.dfUndefined;
        }

        public void SetCorrespondingHDF(DataCycleBase dcb, EDataFeed eDF)
        {
        }


        #endregion
    }
    #endregion



    /// <summary>
    /// Holds tickers and spreads in one list in insertion order. Lookups are linear scans by name
    /// tag or ID, and nothing prevents duplicate tags or IDs.
    /// </summary>
    public class TickerCollection
    {
        #region Fields
        List<BaseWrapper> _aList = new List<BaseWrapper>();
        #endregion

        /// <summary>
        /// Returns the live list, not a copy, so a caller's Add or Remove changes the collection
        /// directly.
        /// </summary>
        public List<BaseWrapper> Tickers
        {
            get { return _aList; }
        }


        #region Common Methods
        /// <summary>
        /// Scans from the end, so when several entries share a tag the last one added is returned,
        /// whereas the string indexer scans from the front and returns the first; null when none
        /// match.
        /// </summary>
        public BaseWrapper Find(string sTickerTag)
        {
            for (int i = _aList.Count - 1; i >= 0; i--)
                if (_aList[i].TickerNameTag == sTickerTag)
                    return _aList[i];
            return null;
        }
        #endregion


        #region Load/Save
        
        /// <summary>
        /// Writes a root Tickers element carrying BaseWrapper.iLastID, then one child per non-null
        /// entry, named Ticker for a TickerWrapper and Spread for any other type, each filled by
        /// that wrapper's own Save. Write errors are swallowed, so the caller gets no sign of a
        /// failed save.
        /// </summary>
        public void Save(string sFileName)
        {
            XmlDocument xDoc = new XmlDocument();

            XmlElement xTickers = xDoc.CreateElement("Tickers"); 
            xTickers.SetAttribute("TickerWrapper_ID", BaseWrapper.iLastID.ToString());
            xDoc.AppendChild(xTickers);

            for (int i = 0; i < _aList.Count; i++)
            {
                BaseWrapper wr = _aList[i];

                if (wr != null)
                {
                    XmlElement xTS = xDoc.CreateElement(wr is TickerWrapper ? "Ticker" : "Spread");
                    xTickers.AppendChild(xTS);
                    wr.Save(xTS);  
                }
            }

            try
            {
                xDoc.Save(sFileName);
            }
            catch {}

        }

        /// <summary>
        /// Appends to the current list without clearing it, so calling Load twice duplicates
        /// entries. An unreadable or malformed file leaves both the list and iLastID untouched.
        /// </summary>
        public void Load(string sFileName)
        {
            XmlDocument xDoc = new XmlDocument();

            try
            {
                xDoc.Load(sFileName);
            }
            catch
            {
                xDoc = null;
            }

            if (xDoc != null)
            {
                // A relative name selected from the document node matches only a root element
                // named Tickers; any other root loads nothing.
                XmlNodeList xnl = xDoc.SelectNodes("Tickers");
                if (xnl.Count > 0)
                {
                    XmlElement xTickers = (XmlElement)xnl[0];

                    try
                    {
                        BaseWrapper.iLastID = int.Parse(xTickers.GetAttribute("TickerWrapper_ID"));
                    }
                    catch { }


                    // All Ticker elements are read before any Spread element, so after loading
                    // every ticker precedes every spread in the list, whatever their order in the
                    // file.
                    xnl = xTickers.SelectNodes("Ticker"); 
                    TickerWrapper tw = null; 
                    for (int i = 0; i < xnl.Count; i++)
                    {
                        XmlElement xTicker = (XmlElement)xnl[i];

                        tw = new TickerWrapper(false);
                       
                        tw.Load(xTicker);
                        _aList.Add(tw);

                        // Keeps iLastID strictly above every loaded ID even if the stored
                        // attribute lags behind: a stored 5 with a ticker whose ID is 7 leaves
                        // iLastID at 8.
                        if (BaseWrapper.iLastID <= tw.ID)
                            BaseWrapper.iLastID = tw.ID + 1;
                    }

                    xnl = xTickers.SelectNodes("Spread");
                    SpreadWrapper sw = null;
                    for (int i = 0; i < xnl.Count; i++)
                    {
                        XmlElement xSpread = (XmlElement)xnl[i];
                        sw = new SpreadWrapper(false);

                        sw.Load(xSpread);
                        _aList.Add(sw);

                        if (BaseWrapper.iLastID <= sw.ID)
                            BaseWrapper.iLastID = sw.ID + 1;
                    }


                }
            }

        }
        #endregion


        #region Utilities
        /// <summary>
        /// Returns the first entry whose tag matches, or null; the == comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        public BaseWrapper this[string nameTag]
        {
            get
            {
                foreach (BaseWrapper el in _aList)
                    if (el.TickerNameTag == nameTag)
                        return el;
                return null;
                
            }
        }


        public BaseWrapper this[int ID]
        {
            get
            {
                foreach (BaseWrapper el in _aList)
                    if (el.ID == ID)
                        return el;
                return null;

            }
        }

        /// <summary>
        /// Returns null both when no entry has the name and when the first match is a spread, so a
        /// ticker listed after a spread with the same tag is not found.
        /// </summary>
        public TickerWrapper Ticker(string name)
        {
            BaseWrapper tw = this[name];
            if (tw is TickerWrapper)
                return (TickerWrapper)tw;
            else
                return null;
        }
        public SpreadWrapper Spread(string name)
        {
            BaseWrapper tw = this[name];
            if (tw is SpreadWrapper)
                return (SpreadWrapper)tw;
            else
                return null;
        }


        public TickerWrapper Ticker(int ID)
        {
            BaseWrapper tw = this[ID];
            if (tw is TickerWrapper)
                return (TickerWrapper)tw;
            else
                return null;
        }
        public SpreadWrapper Spread(int ID)
        {
            BaseWrapper tw = this[ID];
            if (tw is SpreadWrapper)
                return (SpreadWrapper)tw;
            else
                return null;
        }


        /// <summary>
        /// Removes only the first entry with this ID, and an unknown ID changes nothing. The break
        /// is required because changing a List during foreach makes the next iteration throw
        /// InvalidOperationException.
        /// </summary>
        public void Remove(int ID)
        {
            foreach (BaseWrapper el in _aList)
                if (el.ID == ID)
                {
                    _aList.Remove(el);
                    break;
                }
        }

        /// <summary>
        /// Returns a count rather than a flag: 0 means absent and more than 1 means duplicate tags.
        /// </summary>
        public int HasTicker(string sTNameTag)
        {
            int n = 0;
            foreach (BaseWrapper el in _aList)
                if (el.TickerNameTag == sTNameTag && el is TickerWrapper)
                    n++;
            return n;
        }
        public int HasSpread(string sSNameTag)
        {
            int n = 0;
            foreach (BaseWrapper el in _aList)
                if (el.TickerNameTag == sSNameTag && el is SpreadWrapper)
                    n++;
            return n;
        }
 
        /// <summary>
        /// A ticker delegates to its own FirstHistoryDate. Any other entry is cast to
        /// SpreadWrapper, and its two legs are found by name. A spread has data only where both
        /// legs do, so the later of the two first dates is returned. An unknown symbol, a missing
        /// leg, or a leg reporting DateTime.MinValue gives DateTime.MinValue.
        /// </summary>
        public DateTime FirstHistoryDate(string sSymbol, DataCycleBase dcb)
        {
            BaseWrapper w = this[sSymbol];
            if (w != null)
            {
                if (w is TickerWrapper)
                    return ((TickerWrapper)w).FirstHistoryDate(dcb);
                else
                {
                    SpreadWrapper sw = (SpreadWrapper)w;
                    TickerWrapper tw = Ticker(sw.SymbolA);
                    TickerWrapper tw1 = Ticker(sw.SymbolB);
                    if (tw != null && tw1 != null)
                    {
                        DateTime d1 = tw.FirstHistoryDate(dcb);
                        DateTime d2 = tw1.FirstHistoryDate(dcb);

                        if (d1 == DateTime.MinValue || d2 == DateTime.MinValue)
                            return DateTime.MinValue;
                        else
                        {
                            // If leg A starts before leg B, B's first date is the first point that
                            // both legs cover, so the later date wins.
                            if (d1 < d2)
                                return d2;
                            else
                                return d1;
                        }

                    }
                
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Mirrors FirstHistoryDate: a spread's data ends when either leg ends, so the earlier last
        /// date is returned. DateTime.MaxValue marks an unknown symbol, a missing leg, or a leg
        /// without a result.
        /// </summary>
        public DateTime LastHistoryDate(string sSymbol, DataCycleBase dcb)
        {
            BaseWrapper w = this[sSymbol];
            if (w != null)
            {
                if (w is TickerWrapper)
                    return ((TickerWrapper)w).LastHistoryDate(dcb); 
                else
                {
                    SpreadWrapper sw = (SpreadWrapper)w;
                    TickerWrapper tw = Ticker(sw.SymbolA);
                    TickerWrapper tw1 = Ticker(sw.SymbolB);
                    if (tw != null && tw1 != null)
                    {
                        DateTime d1 = tw.LastHistoryDate(dcb);
                        DateTime d2 = tw1.LastHistoryDate(dcb);

                        if (d1 == DateTime.MaxValue || d2 == DateTime.MaxValue)
                            return DateTime.MaxValue;
                        else
                        {
                            if (d1 > d2)
                                return d2;
                            else
                                return d1;
                        }

                    }

                }
            }
            return DateTime.MaxValue;
        }



        #endregion
        #region Trial period preloaded Tickers

        /// <summary>
        /// Three parallel arrays of seven entries each: index i in every array describes the same
        /// preloaded ticker, so an entry added to one must be added to all three.
        /// </summary>
        static string[] _asTrialTickers = new string[] { 
            "Microsoft", "IBM", "SPY", "GE", "QQQQ", "S&P", "CBOE OIL INDEX" 
        };



        static string[] _asTrialIQSymbol = new string[] { 
            "", "", "", "", "", "" , "" 
        };

        static string[] _asTrialYSymbol = new string[] { 
            "MSFT", "IBM", "SPY", "GE", "QQQQ", "^GSPC", "^OIX"
        };
        #endregion


    }

    /// <summary>
    /// used to organize list of tickers into the group tree
    /// </summary>
    [Serializable]
    public class TickerGroup
    {
        

        /// <summary>
        /// Each new group gets a fresh GUID, and HasChild compares groups by this string; a
        /// deserialized group takes the stored value in place of the one generated here.
        /// </summary>
        string sGUID = Guid.NewGuid().ToString();
        string sName = "";
        string sDescription = "";

        GroupCollection groups = new GroupCollection();
        


        public TickerGroup()
        {
        }

        /// <summary>
        /// Browsable(false) hides these properties from property grids, and DefaultValue("") lets
        /// the XML serializer omit a value equal to the empty default.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue("")]
        public string GUID
        {
            get { return sGUID; }
            set { sGUID = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return sName; }
            set { sName = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue("")]
        public string Description
        {
            get { return sDescription; }
            set { sDescription = value; }
        }

        /// <summary>
        /// XmlElement(typeof(TickerGroup)) writes each child group inline as a repeated element,
        /// without a wrapping element for the collection.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlElement(typeof(TickerGroup))]
        public GroupCollection Groups
        {
            set { groups = value; }
            get { return groups; }
        }


        /// <summary>
        /// Checks direct children only when bAllLevels is false; otherwise it recurses depth-first
        /// through every descendant. Matching is by GUID, so a distinct object with the same GUID
        /// counts as a child, and the group itself is never compared with tg.
        /// </summary>
        public bool HasChild(TickerGroup tg, bool bAllLevels)
        {
           foreach (TickerGroup tgg in groups)
                if (tgg.GUID == tg.GUID || (bAllLevels && tgg.HasChild(tg, bAllLevels)))
                   return true;

            return false;
        }

    }


    /// <summary>
    /// Typed wrapper over CollectionBase: each member passes through to its List, and the indexer
    /// casts elements back to TickerGroup.
    /// </summary>
    public class GroupCollection : System.Collections.CollectionBase
    {
        public GroupCollection()
        {
        }
        public virtual void Add(TickerGroup tg)
        {
            List.Add(tg);
        }
        public virtual void Insert(int Index, TickerGroup tg)
        {
            List.Insert(Index, tg);
        }
        public virtual TickerGroup this[int Index]
        {
            get { return (TickerGroup)List[Index]; }
        }
        public int IndexOf(TickerGroup tg)
        {
            return List.IndexOf(tg);
        }
        public void Remove(TickerGroup value)
        {
            List.Remove(value);
        }
    }
}
