/*
 * Declares the callbacks an IB connector receives: tick sizes and prices, historical bars and
 * errors by int id, the next valid order id, and a closed connection.
 */
namespace BrareNex.DataFeeder.Interface.IBConnector
{
public interface IIBConnector
{
	void mTws_tickSize(int id, int type, int volume);
	void mTws_tickPrice(int id, int type, double price);
	void mTws_historicalData(int id, string sDate, double dOpen, double dClose, double dHigh, double dLow, int iVol);
	void mTws_errMsg(int id, int errCode, string message);
	void mTws_nextValidId(int order_id);
	void mTws_connectionClosed();
}
}
