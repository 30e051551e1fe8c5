using System;
using System.Collections.Generic;
using System.Drawing;

namespace Melsator.Finance.DataProvider
{
	/// <summary>
	/// Bars in columns, filled by LoadBinary in the order OPEN, HIGH, LOW, CLOSE, VOLUME, DATE,
	/// ADJCLOSE, with the display data the chart reads beside them.
	/// </summary>
	public partial class CommonDataProvider : IDataProvider
	{
		private static readonly string[] asColumns = { "OPEN", "HIGH", "LOW", "CLOSE", "VOLUME", "DATE", "ADJCLOSE" };

		public static IDataProvider idpFake;

		private Dictionary<string, double[]> dData = new Dictionary<string, double[]>();
		private Dictionary<string, string> dStrings = new Dictionary<string, string>();

		public CommonDataProvider(DataManagerBase dm)
		{
			DataManager = dm;
			foreach (string s in asColumns)
				dData[s] = new double[0];
		}

		public DataManagerBase DataManager { get; private set; }
		public DataCycle DataCycle { get; set; }
		public bool Adjusted { get; set; }
		/// <summary>Length of one bar in OA days.</summary>
		public double DPeriod { get; set; }
		public double LastDateTime { get; set; }
		public bool ShowSessions { get; set; }
		public Pen SessionLinesPen { get; set; }
		public Pen GridLinesPen { get; set; }
		/// <summary>Session start and end times as fractions of a day.</summary>
		public double[] SessionStart { get; set; }
		public double[] SessionEnd { get; set; }
		public ExchangeIntraday IntradayInfo { get; set; }

		public double[] this[string name]
		{
			get
			{
				double[] ad;
				return dData.TryGetValue(name, out ad) ? ad : null;
			}
		}

		public int Count
		{
			get { return dData["DATE"].Length; }
		}

		public void LoadBinary(double[][] aadColumns)
		{
			for (int i = 0; i < asColumns.Length; i++)
				dData[asColumns[i]] = aadColumns[i];
		}

		public void SetStringData(string name, string value)
		{
			dStrings[name] = value;
		}

		/// <summary>
		/// Appends the bars of cdp; own bars dated at or after cdp's first bar give way to them.
		/// </summary>
		public void Merge(CommonDataProvider cdp)
		{
			double[] adOther = cdp["DATE"];
			if (adOther.Length == 0)
				return;
			double[] adDate = dData["DATE"];
			int iKeep = adDate.Length;
			while (iKeep > 0 && adDate[iKeep - 1] >= adOther[0])
				iKeep--;
			Append(cdp, iKeep);
		}

		/// <summary>Appends all bars of cdp as they are.</summary>
		public void MergeNoCompare(CommonDataProvider cdp)
		{
			Append(cdp, Count);
		}

		private void Append(CommonDataProvider cdp, int iKeep)
		{
			foreach (string s in asColumns)
			{
				double[] adOther = cdp[s];
				double[] ad = new double[iKeep + adOther.Length];
				Array.Copy(dData[s], ad, iKeep);
				Array.Copy(adOther, 0, ad, iKeep, adOther.Length);
				dData[s] = ad;
			}
		}

		/// <summary>
		/// The bars resampled to dc: bars in one period of dc (DataCycle.GetSequence) make one bar,
		/// with the first open, highest high, lowest low, last close, summed volume and the date of
		/// its first bar. Tick cycles take Repeat bars at a time. NaN values (projected future
		/// bars) are passed over; a bar of NaN values alone stays NaN.
		/// </summary>
		public Dictionary<string, double[]> GetCycleData(DataCycle dc)
		{
			double[] adO = dData["OPEN"], adH = dData["HIGH"], adL = dData["LOW"], adC = dData["CLOSE"],
				adV = dData["VOLUME"], adD = dData["DATE"], adA = dData["ADJCLOSE"];
			List<double> lO = new List<double>(), lH = new List<double>(), lL = new List<double>(), lC = new List<double>(),
				lV = new List<double>(), lD = new List<double>(), lA = new List<double>();
			long lSeq = 0;
			int iInBar = 0;
			for (int i = 0; i < adD.Length; i++)
			{
				bool bNew;
				if (dc.CycleBase == DataCycleBase.Tick)
					bNew = iInBar == 0 || iInBar >= dc.Repeat;
				else
				{
					long l = dc.GetSequence(adD[i]);
					bNew = iInBar == 0 || l != lSeq;
					lSeq = l;
				}
				if (bNew)
				{
					lO.Add(adO[i]); lH.Add(adH[i]); lL.Add(adL[i]); lC.Add(adC[i]);
					lV.Add(adV[i]); lD.Add(adD[i]); lA.Add(adA[i]);
					iInBar = 1;
					continue;
				}
				int k = lD.Count - 1;
				iInBar++;
				if (double.IsNaN(lO[k])) lO[k] = adO[i];
				if (!double.IsNaN(adH[i]) && !(lH[k] >= adH[i])) lH[k] = adH[i];
				if (!double.IsNaN(adL[i]) && !(lL[k] <= adL[i])) lL[k] = adL[i];
				if (!double.IsNaN(adC[i])) lC[k] = adC[i];
				if (!double.IsNaN(adA[i])) lA[k] = adA[i];
				if (!double.IsNaN(adV[i])) lV[k] = double.IsNaN(lV[k]) ? adV[i] : lV[k] + adV[i];
			}
			Dictionary<string, double[]> dRes = new Dictionary<string, double[]>();
			dRes["OPEN"] = lO.ToArray();
			dRes["HIGH"] = lH.ToArray();
			dRes["LOW"] = lL.ToArray();
			dRes["CLOSE"] = lC.ToArray();
			dRes["VOLUME"] = lV.ToArray();
			dRes["DATE"] = lD.ToArray();
			dRes["ADJCLOSE"] = lA.ToArray();
			return dRes;
		}
	}
}
