/*
 * Counts bars that set a new running high or low, and switches between an up and a down state once
 * either count reaches Bars. Run starts at index Bars, seeds both extremes from the first bar
 * whose close is not NaN, then on each later bar updates the counters and writes dnBars and upBars
 * into the two series it returns.
 */
using System;
using Melsator.Finance;

using Melsator.Finance.DataProvider; 
	//IDataProvider사용을 위해, download/readme.htm 참조

namespace FML
{
public class BQT :  Melsator.Finance.FormulaBase
{
	#region 매개변수
	public double Bars;
	#endregion

	#region 생성자
	public BQT()
	{
		base.AddParam("Bars", "3", "1", "21", "Bars", Melsator.Finance.FormulaParamType.Double);
	}
	#endregion

	#region 공식 실행
	public override Melsator.Finance.FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;
	int Bars = (int)this.Bars;
		FormulaData C = CLOSE;
		FormulaData BQTVal = new FormulaData(C.Length);
		FormulaData UpBQTVal = new FormulaData(C.Length);
		FormulaData DnBQTVal = new FormulaData(C.Length);
		BQTVal.Name = "BQT";
		UpBQTVal.Name = "UBQT";
		DnBQTVal.Name = "DBQT";
		double h = 0;
		double l = 0;
		int upBars = 0;
		int dnBars = 0;
		double upBQT = 0;
		double dnBQT = 9.9999999999e+10;
		double[] HIGHs = this.HIGH.Data;
		double[] LOWs = this.LOW.Data;
		double[] CLOSEs = this.CLOSE.Data;
		int COUNT = this.CLOSE.Length;
		Boolean Uptrend = false;
		Boolean BQTvalid = false;
		int i;
		for (i = Bars; i < COUNT; i++) 
		{
			if (Double.IsNaN(CLOSEs[i])) 
			{
				UpBQTVal.Data[i] = Double.NaN;
				DnBQTVal.Data[i] = Double.NaN;
				continue;
			}
			
			l = LOWs[i];
			h = HIGHs[i];

			if (!BQTvalid) 
			{
				upBQT = h;
				dnBQT = l;
				BQTvalid = true;
				continue;
			}
			
			if (Uptrend) 
			{
				if (l < dnBQT) 
				{
					dnBars++;
					dnBQT = l;
					if (dnBars == Bars) 
					{
						Uptrend = false;
						upBars = 0;
						// Resetting upBQT to this bar's high means the h > upBQT test below cannot
						// also fire on the bar that flips the state.
						upBQT = h;
					}
				}
				if (h > upBQT) 
				{
					upBars++;
					dnBars = 0;
					upBQT = h;
					dnBQT = l;
				}
			} 
			else 
			{
				// Example with Bars = 3 in the down state: a new high makes upBars 1, an inside
				// bar leaves it at 1, and two more new highs bring it to 3 and switch to the up
				// state. Any new low meanwhile resets upBars to 0.
				if (h > upBQT) 
				{
					upBars++;
					upBQT = h;
					if (upBars == Bars) 
					{
						Uptrend = true;
						dnBars = 0;
						dnBQT = l;
					}
				}
				if (l < dnBQT) 
				{
					dnBars++;
					upBars = 0;
					dnBQT = l;
					upBQT = h;
				}
			}
		
			DnBQTVal.Data[i] = dnBars;
			UpBQTVal.Data[i] = upBars;
			
		}
		
		return new Melsator.Finance.FormulaPackage(new FormulaData[] { DnBQTVal, UpBQTVal}, "");
	}
	#endregion
}
}
