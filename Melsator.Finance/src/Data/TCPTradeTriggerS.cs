namespace Melsator.Finance.DataProvider
{
	/// <summary>
	/// TCPTrade trigger levels of one symbol: its name and feed symbols, the daily (RD1, SD1,
	/// RD2, SD2), weekly (RW, SW) and monthly (RM, SM) resistance and support prices, and the
	/// times of day T (fractions of a day).
	/// </summary>
	public class TCPTradeTriggerS
	{
		public string Name = "", IQSymb = "", IBSymb = "", WTSymb = "", OTSymb = "";
		public double[] RD1 = new double[0], SD1 = new double[0], RD2 = new double[0], SD2 = new double[0];
		public double[] RW = new double[0], SW = new double[0], RM = new double[0], SM = new double[0];
		public double[] T = new double[0];
	}
}
