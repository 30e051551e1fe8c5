/*
 * Builds one output series from the high, low and close arrays: on each bar with a valid close it
 * counts highs above the last recorded high and lows below the last recorded low, writing the
 * current count to that bar. When one count reaches Bars, the opposite count is cleared and its
 * reference extreme is reset to the current bar.
 */
using System;
using Melsator.Finance.DataProvider;
using Melsator.Finance;

namespace FML
{
	public class BarQt : FormulaBase
	{
		public double Bars = 3;
		public double N1 = 25;
		/// <summary>
		/// Counters and last extremes belong to each instance and are reset at the start of
		/// every Run call.
		/// </summary>
		private int upcount = 0;
		private int dncount = 0;
		private bool uptrend = true;
		private double hlast = 0 ;
		private double llast = 0;

		#region "交易信號:BarQt(Bars, N1)"

		public  BarQt()
		{
			//寫入公式初始參數
			try
			{
				AddParam("Bars", "3", "1", "21", "", FormulaParamType.Double);
				AddParam("N1", "25", "1", "100", "", FormulaParamType.Double);
			}
			catch(Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message+" : "+err.StackTrace);
			}
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			try
			{
				DataProvider = DP;
				upcount = 0;
				dncount = 0;
				uptrend = true;
				hlast = 0;
				llast = 0;
				// Bars is truncated to an integer, so 3.7 gives 3, which is both the first bar
				// index processed and the count threshold.
				int nN = (int)this.Bars;
				FormulaData C = (FormulaData)DP["CLOSE"];
				FormulaData BarQt = new FormulaData(C.Length);
				BarQt.Name = "BarQt";

				double test1 = 0;
				double Hhigh = 0;
				double Llow = 0;
				double Ccls = 0;


				double[ ] dsH = DP["HIGH"];
				double[ ] dsL = DP["LOW"];
				double[ ] dsClose = DP["CLOSE"];
				for (int i = nN; i < C.Length; i ++)
				{
					Llow = dsL[i];
					Hhigh = dsH[i];
					Ccls = dsClose[i];

					if ( double.IsNaN(Ccls) == false)
					{
						// If a bar makes both a new high and a new low, the down count written
						// below replaces the up count.
						if(Hhigh > hlast)
						{
							hlast=Hhigh;
							upcount++;
							BarQt.Data[i]=upcount;
							if(upcount >= nN)
							{
								dncount=0;
								llast=Llow;
							}
						}

						if(Llow < llast)
						{
							llast=Llow;
							dncount++;
							BarQt.Data[i]=dncount;
							if(dncount == nN)
							{
								upcount=0;
								hlast=Hhigh;						
							}
						}
					}
					else
						BarQt.Data[i] = double.NaN;
				}

				return new FormulaPackage(new FormulaData[] { BarQt }, "");
			}
			catch
			{
				// Any exception yields a package with no series.
				return new FormulaPackage(new FormulaData[0], "");
			}
		}
		#endregion

	}
}
