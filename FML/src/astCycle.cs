/*
 * For each bar, converts the bar's day, month, year, hour and minute into a clAstro call for the
 * chosen planet. That call fills a six-element array, and one element, picked by STYPE, becomes
 * the output value. The planet index and flag bits are resolved once, before the loop. ETYPE and
 * PTYPE are matched case-insensitively and each adds flag bits when it matches.
 */
using System;
using Melsator.Finance;
using cAstro;
using Melsator.Finance.DataProvider;

namespace FML
{
	public class astCycle : FormulaBase
	{
		public double STYPE;

		public string PLANET = "MOON";

		public string ETYPE = "G";

		public string PTYPE = "ECLIPTIC";

		public astCycle()
		{
			base.AddParam("PLANET", "MAR", " ", " ", " ", FormulaParamType.ENUMERATION);
			base.AddParam("ETYPE", "HELIO", "G", "G", "", FormulaParamType.ENUMERATION);
			base.AddParam("PTYPE", "ECLIPTIC", "EQ", "EC", "", FormulaParamType.ENUMERATION);
			base.AddParam("STYPE", "0", "0", "6", "", FormulaParamType.INTEGER);
			base.UpdateState = eUpdateState.STARTING;
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData closeData = base.CLOSE;
			FormulaData oledata = base.OLEDATE;
			// One buffer is reused for every bar; ast writes into it by reference.
			double[] array = new double[6];
			int iplanet = 0;
			int iflag = 0;
			short iday = 0;
			short imonth = 0;
			short iyear = 0;
			short ihour = 0;
			short imin = 0;
			FormulaData formula = new FormulaData(closeData.Length);
			FormulaData formula2 = new FormulaData(closeData.Length);
			clAstro clAstro = new clAstro();
			iplanet = clAstro.iplanet(this.PLANET.ToUpper());
			// Only "HELIO" or "H" adds the extra bit. Every other ETYPE value gets the 256 bit
			// alone.
			if (this.ETYPE.ToUpper() == "HELIO" || this.ETYPE.ToUpper() == "H")
			{
				iflag |= 8;
				iflag |= 256;
			}
			else
			{
				iflag |= 256;
			}
			if (this.PTYPE.ToUpper() == "EQUATORIAL" || this.PTYPE.ToUpper() == "EQ")
			{
				iflag |= 2048;
			}
			double[] data = base.DAY.Data;
			double[] data2 = base.MONTH.Data;
			double[] data3 = base.YEAR.Data;
			double[] data4 = base.HOUR.Data;
			double[] data5 = base.MINUTE.Data;
			for (int i = 0; i < closeData.Length; i++)
			{
				// A bar with a NaN day repeats the previous bar's output.
				if (double.IsNaN(data[i]))
				{
					formula.Data[i] = formula.Data[i - 1];
				}
				else
				{
					// The casts truncate the date fields, so fractional values are dropped.
					iday = (short)data[i];
					imonth = (short)data2[i];
					iyear = (short)data3[i];
					ihour = (short)data4[i];
					imin = (short)data5[i];
					clAstro.ast(iday, imonth, iyear, ihour, imin, iplanet, iflag, ref array);
					// STYPE 6 folds element 0 into 0–180: 270 becomes 90, and 120 stays 120.
					if (this.STYPE == 6.0)
					{
						if (array[0] > 180.0)
						{
							formula.Data[i] = 360.0 - array[0];
						}
						else
						{
							formula.Data[i] = array[0];
						}
						if (array[0] > 180.0)
						{
							formula.Data[i] = 360.0 - array[0];
						}
					}
					else
					{
						// STYPE values 0 to 5 select that array element directly.
						formula.Data[i] = array[(int)this.STYPE];
					}
				}
			}
			FormulaData[] datas = new FormulaData[]
			{
				formula
			};
			return new FormulaPackage(datas, "");
		}
	}
}
