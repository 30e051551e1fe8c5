/*
 * Declares what an IB feed control wrapper offers: connect and disconnect, requests and cancels
 * for market data and historical data by integer id, and events for errors, historical bars, tick
 * sizes, tick prices and a closed connection. Each event has its own delegate type declared here.
 */
namespace BrareNex.DataFeeder.Interface
{
    #region Delegates
    #region On_axTws_errMsgHandler
    public delegate void On_axTws_errMsgHandler(int id, int errCode, string message);
    #endregion
    #region On_axTws_historicalDataHandler
    /// <summary>
    /// The bar date arrives as a string and the volume as int, while prices are doubles, so parsing
    /// the date is left to the handler.
    /// </summary>
    public delegate void On_axTws_historicalDataHandler(int id, string sDate, double dOpen, double dClose, double dHigh, double dLow, int iVol);
    #endregion
    #region On_axTws_tickSizeHandler
    public delegate void On_axTws_tickSizeHandler(int id, int type, int vol);
    #endregion
    #region On_axTws_tickPriceHandler
    public delegate void On_axTws_tickPriceHandler(int id, int type, double price);
    #endregion
    #region On_axTws_connectionClosedHandler
    public delegate void On_axTws_connectionClosedHandler();
    #endregion
    #endregion
    #region IAxIBFeed
    public interface IAxIBFeed
    {
        /// <summary>
        /// Connection time is exposed as a string, not a DateTime.
        /// </summary>
        string m_axFeeder_TwsConnectionTime { get;}
        void m_axFeeder_Connect();
        void m_axFeeder_Disconnect();
        void m_axFeeder_CancelMktData(int uid);
        void m_axFeeder_CancelHistoricalData(int uid);
        /// <summary>
        /// Requests and cancels each take an int id, and every event except connection closed
        /// reports one, so the caller picks ids that tell its requests apart.
        /// </summary>
        void m_axFeeder_ReqHistoricalData(int uid,
                                           string symbol,
                                           string secType,
                                           string expiry,
                                           double strike,
                                           string right,
                                           string multiplier,
                                           string exchange,
                                           string curency,
                                           string endDateTime,
                                           string durationStr,
                                           int barSizeSetting,
                                           string whatToShow,
                                           int useRTH,
                                           int formatDate);
        void m_axFeeder_ReqMktData(int id,
                                    string symbol,
                                    string secType,
                                    string expiry,
                                    double strike,
                                    string right,
                                    string multiplier,
                                    string exchange,
                                    string primaryExchange,
                                    string curency);
        event On_axTws_errMsgHandler On_axTws_errMsg;
        event On_axTws_historicalDataHandler On_axTws_historicalData;
        event On_axTws_tickSizeHandler On_axTws_tickSize;
        event On_axTws_tickPriceHandler On_axTws_tickPrice;
        event On_axTws_connectionClosedHandler On_axTws_connectionClosed;
    }
    #endregion
}
