/*
 * Keeps one instrument's price history both in memory and in three binary files, one each for
 * ticks, minute bars and day bars, and moves data between them under one shared lock. Bars and
 * ticks added through the insert and add methods collect in the mem buffers. The Save methods cut
 * a file back from the first buffered date and write the buffer there. The Fill methods load
 * records from a file into HDataBars or HDataTicks, can replace price spikes, and then append the
 * buffer. UpdateHistoricalData chooses which Fill method runs from the chart mode and the data
 * cycle, and dates are OLE Automation doubles throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Melsator.Finance;
using Melsator.Finance.DataProvider;

namespace BrareNex.DataFeed
{
	public class DataManagerBinFile : Melsator.Finance.DataProvider.IntraDataManagerBase
	{
		/// <summary>
		/// Six parallel lists in which index i of every list belongs to the same bar. Code that
		/// adds, removes or reorders bars touches every list so that the counts stay equal.
		/// </summary>
		protected class HistoryDataBars
		{
			public List<double> DateHist = new List<double>(), OpenHist = new List<double>(), HighHist = new List<double>(), LowHist = new List<double>(), CloseHist = new List<double>();
			public List<double> VolumeHist = new List<double>();
		}

		/// <summary>
		/// Three parallel lists in which index i is one tick. The spike filter rewrites price and
		/// volume in place and leaves TickDate as it is.
		/// </summary>
		protected class HistoryDataTicks
		{
			public List<double> TickDate = new List<double>();
			public List<double> TickPrice = new List<double>();
			public List<double> TickVolume = new List<double>();
		}

		/// <summary>
		/// Selects the branch of UpdateHistoricalData. cmMain loads a count of records, and cmExt
		/// loads everything from ExtChartStartDate.
		/// </summary>
		private BrareNex.eChartMode chartMode;
		public BrareNex.eChartMode ChartMode
		{
			get { return this.chartMode; }
			set { this.chartMode = value; }
		}

		/// <summary>
		/// NaN means no start date, and then UpdateHistoricalData loads nothing in cmExt mode.
		/// </summary>
		private double dExtChartStartDate = double.NaN;
		public double ExtChartStartDate
		{
			get { return this.dExtChartStartDate; }
			set { this.dExtChartStartDate = value; }
		}

		public DataManagerBinFile() : base()
		{
		}

		/// <summary>
		/// Holds the value returned by whichever Aux tick loader ran last. Only the two tick Fill
		/// methods write it.
		/// </summary>
		protected double _dPeriod = 0;

		public event EventNoArgsHandler OnTicksSaved;
		public event EventNoArgsHandler OnMinutesSaved;
		public event EventNoArgsHandler OnDaysSaved;

		/// <summary>
		/// Lock taken by every Save and Fill method around the buffers and the history lists. Each
		/// of them releases it before raising OnIntermediateHistoryLoad or calling StOnDataSaved.
		/// </summary>
		protected object _data_monitor = new object();

		/// <summary>
		/// Flag sets. SaveDayBars adds DaysLoaded to both, and SaveTicks adds TicksLoaded to
		/// mDownloadState only.
		/// </summary>
		public DownloadState mDownloadState;
		public DownloadState mDataSynchronized;

		protected bool bCustomSessions;
		public bool UseCustomSessions
		{
			get { return bCustomSessions; }
			set { bCustomSessions = value; }
		}

		protected List<Session> _aSessions = new List<Session>();
		protected List<Session> _aCustomSessions = new List<Session>();

		/// <summary>
		/// Returns the stored list reference, not a copy, so changes made through it change that
		/// list. This is the session list passed to every Aux load call.
		/// </summary>
		public List<Session> RealSessions
		{
			get { return bCustomSessions ? _aCustomSessions : _aSessions; }
		}

		public List<Session> Sessions
		{
			get { return _aSessions; }
			set { _aSessions = value; }
		}

		public List<Session> CustomSessions
		{
			get { return _aCustomSessions; }
			set { _aCustomSessions = value; }
		}

		protected bool bRealTimeFeederOK = true;
		protected bool bHistoryFeederOK = true;
		protected List<string> lHistoryFeederErrMess = new List<string>();
		protected List<string> lRealTimeFeederErrMess = new List<string>();

		protected bool bHasIQFeeder = true;
		protected bool bHasIBFeeder = true;
		protected bool bHasWTFeeder = true;
		protected bool bHasOTFeeder = true;

		protected int iPrecision = 2;
		public int Precision
		{
			get { return iPrecision; }
			set { iPrecision = value; }
		}

		/// <summary>
		/// HDataBars is the loaded history: each Fill replaces it and then appends buffered bars.
		/// memHDataBars holds pending bars and is emptied after a successful save or merge.
		/// </summary>
		protected DataManagerBinFile.HistoryDataBars HDataBars = new DataManagerBinFile.HistoryDataBars();
		protected DataManagerBinFile.HistoryDataBars memHDataBars = new DataManagerBinFile.HistoryDataBars();

		/// <summary>
		/// Tick counterparts of the two bar sets above, with the same roles for loaded history and
		/// pending buffer.
		/// </summary>
		protected DataManagerBinFile.HistoryDataTicks HDataTicks = new DataManagerBinFile.HistoryDataTicks();
		protected DataManagerBinFile.HistoryDataTicks memHDataTicks = new DataManagerBinFile.HistoryDataTicks();

		protected bool _bFixed = false;
		public bool FixedTime
		{
			get { return _bFixed; }
			set { _bFixed = value; }
		}

		/// <summary>
		/// Its CycleBase picks the Fill method in UpdateHistoricalData, and its Repeat scales the
		/// requested count.
		/// </summary>
		protected Melsator.Finance.DataCycle _DC;
		public Melsator.Finance.DataCycle DC
		{
			get { return _DC; }
			set { _DC = value; }
		}

		/// <summary>
		/// Target number of chart bars. UpdateHistoricalData multiplies it by Repeat and by a
		/// per-cycle factor.
		/// </summary>
		protected int _BarCount;
		public int BarCount
		{
			get { return _BarCount; }
			set { _BarCount = value; }
		}

		/// <summary>
		/// Raised from the finally block of each Fill method after the monitor is released. It
		/// fires on early false returns and after swallowed exceptions too.
		/// </summary>
		public event EventNoArgsHandler OnIntermediateHistoryLoad;


		protected string TicksBinFileName;
		protected string MinutesBinFileName;
		protected string DaysBinFileName;

		protected bool bHolesDetected = false;
		protected bool bHolesFixing = false;

		public bool FilterData
		{
			get { return this.bFilterData; }
			set { this.bFilterData = value; }
		}

		/// <summary>
		/// Percent, not a fraction: 5 means 5%. The spike filter runs only when FilterData is true
		/// and this value is above 0.0001.
		/// </summary>
		public double FilterDataPercent
		{
			get { return this.dFilterData; }
			set { this.dFilterData = value; }
		}

		protected bool bFilterData;
		protected double dFilterData;

		/// <summary>
		/// Replaces the day file from the first buffered date onward with the buffered bars, then
		/// empties the buffer. The steps are: take the monitor, lock the file, truncate, reopen,
		/// write.
		/// </summary>
		public void SaveDayBars()
		{
			Monitor.Enter(_data_monitor);
			try
			{
				// An empty buffer returns here. The finally block still releases the monitor, but
				// the StOnDataSaved call at the end is skipped.
				if (memHDataBars.DateHist.Count == 0) return;

				// The file lock covers both the truncation and the rewrite. It is released in the
				// finally block even if writing throws, because the inner catch swallows the
				// error.
				Aux.LockFile(DaysBinFileName);
				try
				{
					// make room for all this stuff later
					OnCleanHistory(DataCycleBase.DAY);
					// Cutting from the first buffered date means overlapping bars already in the
					// file are replaced rather than written twice.
					DeleteDayBarsFrom(DateTime.FromOADate(memHDataBars.DateHist[0]));
					using (BinaryWriter bw = Aux.GetWriter(DaysBinFileName))
					{
						// The offset is looked up again on the file as it is after truncation, and
						// its result is used as a byte offset. For example, with offset 4320 and
						// 10 buffered bars, the length becomes 4320 + 10 × BarRecordSize before
						// the writes start.
						long RecordCount = Aux.FindRecord(new BinaryReader(bw.BaseStream), Aux.BarRecordSize, memHDataBars.DateHist[0]);
						bw.BaseStream.SetLength(RecordCount + memHDataBars.DateHist.Count * Aux.BarRecordSize);
						bw.BaseStream.Seek(RecordCount, SeekOrigin.Begin);

						// Record layout is date, open, high, low, close, volume, each written as
						// an 8-byte double. Code that reads these files depends on this order.
						for (int i = 0; i < memHDataBars.DateHist.Count; i++)
						{
							bw.Write(memHDataBars.DateHist[i]);
							bw.Write(memHDataBars.OpenHist[i]);
							bw.Write(memHDataBars.HighHist[i]);
							bw.Write(memHDataBars.LowHist[i]);
							bw.Write(memHDataBars.CloseHist[i]);
							bw.Write(memHDataBars.VolumeHist[i]);
						}
					}
					// Reached only when the write loop finished. If an exception skips it, the
					// buffer keeps its bars.
					ClearInternalHistoryArrays(0);
				}
				catch
				{
				}
				finally
				{
					Aux.UnlockFile(DaysBinFileName);
				}

				// Write errors are swallowed by the inner catch, so these flags are set whenever
				// the buffer was non-empty.
				mDownloadState |= DownloadState.DaysLoaded;
				mDataSynchronized |= DownloadState.DaysLoaded;
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(_data_monitor);
			}

			// Runs outside the monitor, after the file is unlocked.
			SimpleDataManager.StOnDataSaved(DaysBinFileName, DataCycleBase.DAY);
		}

		/// <summary>
		/// Hook called with the file lock held and before the file is truncated. The base version
		/// does nothing.
		/// </summary>
		protected virtual void OnCleanHistory(DataCycleBase dcb)
		{
		}

		/// <summary>
		/// Same flow as SaveDayBars but against the minute file. It sets no download-state flags.
		/// </summary>
		public void SaveMinuteBars()
		{
			Monitor.Enter(_data_monitor);
			try
			{
				if (memHDataBars.DateHist.Count == 0) return;

				Aux.LockFile(MinutesBinFileName);
				try
				{
					// make room for all this stuff later
					OnCleanHistory(DataCycleBase.MINUTE);
					DeleteMinuteBarsFrom(DateTime.FromOADate(memHDataBars.DateHist[0]));
					using (BinaryWriter bw = Aux.GetWriter(MinutesBinFileName))
					{
						long RecordCount = Aux.FindRecord(new BinaryReader(bw.BaseStream), Aux.BarRecordSize, memHDataBars.DateHist[0]);
						bw.BaseStream.SetLength(RecordCount + memHDataBars.DateHist.Count * Aux.BarRecordSize);
						bw.BaseStream.Seek(RecordCount, SeekOrigin.Begin);

						for (int i = 0; i < memHDataBars.DateHist.Count; i++)
						{
							bw.Write(memHDataBars.DateHist[i]);
							bw.Write(memHDataBars.OpenHist[i]);
							bw.Write(memHDataBars.HighHist[i]);
							bw.Write(memHDataBars.LowHist[i]);
							bw.Write(memHDataBars.CloseHist[i]);
							bw.Write(memHDataBars.VolumeHist[i]);
						}
					}
					ClearInternalHistoryArrays(0);
				}
				catch
				{
				}
				finally
				{
					Aux.UnlockFile(MinutesBinFileName);
				}
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(_data_monitor);
			}

			SimpleDataManager.StOnDataSaved(MinutesBinFileName, DataCycleBase.MINUTE);
		}

		public void SaveTicks()
		{
			Monitor.Enter(_data_monitor);
			try
			{
				// An empty tick buffer returns here, skipping the StOnDataSaved call.
				if (memHDataTicks.TickDate.Count == 0) return;

				Aux.LockFile(TicksBinFileName);
				try
				{
					// make room for all this stuff later
					OnCleanHistory(DataCycleBase.TICK);
					DeleteTicksFrom(DateTime.FromOADate(memHDataTicks.TickDate[0]));
					using (BinaryWriter bw = Aux.GetWriter(TicksBinFileName))
					{
						long RecordCount = Aux.FindRecord(new BinaryReader(bw.BaseStream), Aux.TickRecordSize, memHDataTicks.TickDate[0]);
						bw.BaseStream.SetLength(RecordCount + memHDataTicks.TickDate.Count * Aux.TickRecordSize);
						bw.BaseStream.Seek(RecordCount, SeekOrigin.Begin);

						// now include only those ticks that are more recent that what we already have in history
						double LatestDate = 0;
						// The cutoff is the last loaded tick truncated to its minute. If the last
						// tick is at 10:15:42, the cutoff is 10:15:00: a buffered tick at 10:15:00
						// is skipped and one at 10:15:30 is written. With no loaded ticks the
						// cutoff is 0.
						if (HDataTicks.TickDate.Count > 0)
						{
							DateTime DT = DateTime.FromOADate(HDataTicks.TickDate[HDataTicks.TickDate.Count - 1]);
							LatestDate = new DateTime(DT.Year, DT.Month, DT.Day, DT.Hour, DT.Minute, 0).ToOADate();
						}
						int ActualTickCount = 0;
						for (int i = 0; i < memHDataTicks.TickDate.Count; i++)
						{
							if (LatestDate >= memHDataTicks.TickDate[i]) continue;
							bw.Write(memHDataTicks.TickDate[i]);
							bw.Write(memHDataTicks.TickPrice[i]);
							bw.Write(memHDataTicks.TickVolume[i]);
							ActualTickCount++;
						}
						// Shrinks the length reserved above to what was actually written. For
						// example, with 10 buffered ticks of which 3 were skipped, the file ends
						// at RecordCount plus 7 tick records.
						bw.BaseStream.SetLength(RecordCount + ActualTickCount * Aux.TickRecordSize);
					}
					ClearInternalTickHistoryArrays(0);
				}
				catch
				{
				}
				finally
				{
					Aux.UnlockFile(TicksBinFileName);
				}

				// Only mDownloadState gets the tick flag here.
				mDownloadState |= DownloadState.TicksLoaded;
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(_data_monitor);
			}

			SimpleDataManager.StOnDataSaved(TicksBinFileName, DataCycleBase.TICK);
		}

		/// <summary>
		/// These three methods raise their event only when a handler is attached. The null check
		/// avoids calling an event that has no subscribers.
		/// </summary>
		protected void OnDaysSavedAction()
		{
			if (OnDaysSaved != null) OnDaysSaved();
		}

		protected void OnMinutesSavedAction()
		{
			if (OnMinutesSaved != null) OnMinutesSaved();
		}

		protected void OnTicksSavedAction()
		{
			if (OnTicksSaved != null) OnTicksSaved();
		}


		// -------------------

		private void DeleteDayBarsFrom(DateTime DT)
		{
			// Opens its own writer and sets the file length to the offset Aux.FindRecord returns
			// for DT, dropping everything from there on. The using block closes the file before
			// the caller reopens it.
			using (BinaryWriter bw = Aux.GetWriter(DaysBinFileName))
			{
				long RecordCount = Aux.FindRecord(new BinaryReader(bw.BaseStream), Aux.BarRecordSize, DT.ToOADate());
				bw.BaseStream.SetLength(RecordCount);
			}
		}

		/// <summary>
		/// Minute-file version of the same truncation.
		/// </summary>
		private void DeleteMinuteBarsFrom(DateTime DT)
		{
			using (BinaryWriter bw = Aux.GetWriter(MinutesBinFileName))
			{
				long RecordCount = Aux.FindRecord(new BinaryReader(bw.BaseStream), Aux.BarRecordSize, DT.ToOADate());
				bw.BaseStream.SetLength(RecordCount);
			}
		}

		/// <summary>
		/// Tick-file version, using the tick record size.
		/// </summary>
		private void DeleteTicksFrom(DateTime DT)
		{
			using (BinaryWriter bw = Aux.GetWriter(TicksBinFileName))
			{
				long RecordCount = Aux.FindRecord(new BinaryReader(bw.BaseStream), Aux.TickRecordSize, DT.ToOADate());
				bw.BaseStream.SetLength(RecordCount);
			}
		}

		/// <summary>
		/// When this is true and HistoryMaxDate is false, the count-based Fill methods first try a
		/// load starting at HistoryBaselineDT.
		/// </summary>
		private bool bHistoryBaseline;
		public bool HistoryBaseline
		{
			get { return this.bHistoryBaseline; }
			set { this.bHistoryBaseline = value; }
		}

		DateTime dtHistoryBaseline = DateTime.MinValue;
		public DateTime HistoryBaselineDT
		{
			get { return this.dtHistoryBaseline; }
			set { this.dtHistoryBaseline = value; }
		}

		/// <summary>
		/// When this is true, the count-based Fill methods load up to HistoryMaxDateDT, and this
		/// mode takes precedence over the baseline mode.
		/// </summary>
		bool bHistoryMaxDate;
		public bool HistoryMaxDate
		{
			get { return this.bHistoryMaxDate; }
			set { this.bHistoryMaxDate = value; }
		}

		double dHistoryMaxDate = double.NaN;
		public double HistoryMaxDateDT
		{
			get { return this.dHistoryMaxDate; }
			set { this.dHistoryMaxDate = value; }
		}

		/// <summary>
		/// Loads daily bars from dStartDate onward, then appends the buffered bars. Returns false
		/// when nothing was loaded or when the buffer alone covered BarCount. This method counts down a
		/// copy of the BarCount property, so the property keeps its value.
		/// </summary>
		public bool FillDaysBarsMinDate(double dStartDate)
		{
			int BarCount = this.BarCount;
			Monitor.Enter(_data_monitor);
			try
			{
				// Example: BarCount 30 with 50 buffered bars merges buffer indexes 20 to 49 into
				// HDataBars, clears the buffer and returns false without reading the file.
				if (BarCount <= memHDataBars.DateHist.Count)
				{
					MergeHistoryArrays(memHDataBars.DateHist.Count - BarCount, BarCount);
					ClearInternalHistoryArrays(0);
					return false;
				}
				BarCount -= memHDataBars.DateHist.Count;

				HistoryDataBars aInfo = new HistoryDataBars();
				try
				{
					// Loads every day bar from dStartDate onward. A load error is swallowed,
					// leaving aInfo with whatever had been added before it.
					Aux.LoadBars(DaysBinFileName, false, RealSessions, dStartDate,
						aInfo.DateHist, aInfo.OpenHist, aInfo.HighHist, aInfo.LowHist,
						aInfo.CloseHist, aInfo.VolumeHist);
				}
				catch
				{
				}

				// Replaces the loaded history rather than adding to it, so earlier HDataBars
				// content is dropped.
				HDataBars = aInfo;
				// Spike filter. A pair is tested only when the previous bar's calendar date minus
				// the current bar's date is under 1.1 days. Any other pair also advances i once
				// more, so the next pair is skipped as well.
				if (bFilterData && dFilterData > 0.0001)
				{
					double d = dFilterData / 100.0;
					for (int i = 1; i < HDataBars.DateHist.Count; i++)
					{
						DateTime DT0 = DateTime.FromOADate(HDataBars.DateHist[i - 1]), DT = DT0.Date;
						if ((DT.ToOADate() - DateTime.FromOADate(HDataBars.DateHist[i]).Date.ToOADate()) < 1.1)
						{
							// Each test compares against the previous bar. With 5% (d = 0.05), a
							// previous low of 100 and a current low of 94, the gap 6 exceeds 5, so
							// the bar is treated as a spike.
							bool b = Math.Abs(HDataBars.LowHist[i - 1] - HDataBars.LowHist[i]) > d * HDataBars.LowHist[i - 1];
							bool b2 = Math.Abs(HDataBars.HighHist[i - 1] - HDataBars.HighHist[i]) > d * HDataBars.HighHist[i - 1];
							if (b || b2)
							{
								// Removing index i and then inserting a copy of index i-1 at i-1
								// leaves the previous bar's values at both positions. DateHist is
								// untouched, so the bar keeps its date but takes the previous
								// prices and volume, and every list keeps its length.
								HDataBars.OpenHist.RemoveAt(i);
								HDataBars.CloseHist.RemoveAt(i);
								HDataBars.HighHist.RemoveAt(i);
								HDataBars.LowHist.RemoveAt(i);
								HDataBars.VolumeHist.RemoveAt(i);

								HDataBars.OpenHist.Insert(i - 1, HDataBars.OpenHist[i - 1]);
								HDataBars.CloseHist.Insert(i - 1, HDataBars.CloseHist[i - 1]);
								HDataBars.HighHist.Insert(i - 1, HDataBars.HighHist[i - 1]);
								HDataBars.LowHist.Insert(i - 1, HDataBars.LowHist[i - 1]);
								HDataBars.VolumeHist.Insert(i - 1, HDataBars.VolumeHist[i - 1]);
							}
						}
						else i++;
					}
				}

				// When nothing was loaded, the method returns false with the buffer neither merged
				// nor cleared.
				if (HDataBars.DateHist.Count == 0) return false;
				// Buffered bars go after the loaded ones, and then the buffer is emptied.
				MergeHistoryArrays();
				ClearInternalHistoryArrays(0);
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(_data_monitor);
				if (OnIntermediateHistoryLoad != null) OnIntermediateHistoryLoad();
			}
			// Also reached after an exception swallowed by the outer catch.
			return true;
		}

		/// <summary>
		/// Loads the most recent day bars so that file bars plus buffered bars reach BarCount. It
		/// returns false when the buffer alone covers the request or when nothing was loaded.
		/// </summary>
		public bool FillDaysBars(int BarCount)
		{
			Monitor.Enter(_data_monitor);
			try
			{
				// Example: BarCount 30 with 50 buffered bars merges buffer indexes 20 to 49,
				// clears the buffer and returns false.
				if (BarCount <= memHDataBars.DateHist.Count)
				{
					MergeHistoryArrays(memHDataBars.DateHist.Count - BarCount, BarCount);
					ClearInternalHistoryArrays(0);
					return false;
				}
				// Example: a request of 200 with 50 buffered bars asks the file for 150.
				BarCount -= memHDataBars.DateHist.Count;

				HistoryDataBars aInfo = new HistoryDataBars();
				try
				{
					// Here BarCount is above zero, so the final LoadBars runs whenever baseline
					// mode is off. It also runs when the baseline load returned any count other
					// than the request.
					if (bHistoryMaxDate)
						Aux.LoadBarsMaxDate(DaysBinFileName, false, RealSessions, BarCount, aInfo.DateHist, aInfo.OpenHist, aInfo.HighHist, aInfo.LowHist, aInfo.CloseHist, aInfo.VolumeHist, dHistoryMaxDate);
					else
					{
						if (bHistoryBaseline)
							Aux.LoadBarsMinDate(DaysBinFileName, false, RealSessions, BarCount, aInfo.DateHist, aInfo.OpenHist, aInfo.HighHist, aInfo.LowHist, aInfo.CloseHist, aInfo.VolumeHist, dtHistoryBaseline.ToOADate(), Aux.EDateType.Day);
						if (aInfo.DateHist.Count != BarCount)
						{
							// New lists, so bars from a partial baseline load are not mixed into
							// the fallback result.
							aInfo = new HistoryDataBars();
							// Passes the emulation flag and EmulationBasis as an OA double.
							// EmulationBasis defaults to DateTime.MaxValue.
							Aux.LoadBars(DaysBinFileName, false, RealSessions, BarCount, aInfo.DateHist, aInfo.OpenHist, aInfo.HighHist, aInfo.LowHist, aInfo.CloseHist, aInfo.VolumeHist, Emulation, EmulationBasis.ToOADate());
						}
					}
				}
				catch
				{
				}

				HDataBars = aInfo;
				// The same day-pair spike filter as in FillDaysBarsMinDate.
				if (bFilterData && dFilterData > 0.0001)
				{
					double d = dFilterData / 100.0;
					for (int i = 1; i < HDataBars.DateHist.Count; i++)
					{
						DateTime DT0 = DateTime.FromOADate(HDataBars.DateHist[i - 1]), DT = DT0.Date;
						if ((DT.ToOADate() - DateTime.FromOADate(HDataBars.DateHist[i]).Date.ToOADate()) < 1.1)
						{
							bool b = Math.Abs(HDataBars.LowHist[i - 1] - HDataBars.LowHist[i]) > d * HDataBars.LowHist[i - 1];
							bool b2 = Math.Abs(HDataBars.HighHist[i - 1] - HDataBars.HighHist[i]) > d * HDataBars.HighHist[i - 1];
							if (b || b2)
							{
								HDataBars.OpenHist.RemoveAt(i);
								HDataBars.CloseHist.RemoveAt(i);
								HDataBars.HighHist.RemoveAt(i);
								HDataBars.LowHist.RemoveAt(i);
								HDataBars.VolumeHist.RemoveAt(i);

								HDataBars.OpenHist.Insert(i - 1, HDataBars.OpenHist[i - 1]);
								HDataBars.CloseHist.Insert(i - 1, HDataBars.CloseHist[i - 1]);
								HDataBars.HighHist.Insert(i - 1, HDataBars.HighHist[i - 1]);
								HDataBars.LowHist.Insert(i - 1, HDataBars.LowHist[i - 1]);
								HDataBars.VolumeHist.Insert(i - 1, HDataBars.VolumeHist[i - 1]);
							}
						}
						else i++;
					}
				}

				if (HDataBars.DateHist.Count == 0) return false;
				MergeHistoryArrays();
				ClearInternalHistoryArrays(0);
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(_data_monitor);
				if (OnIntermediateHistoryLoad != null) OnIntermediateHistoryLoad();
			}
			return true;
		}

		/// <summary>
		/// Same flow as FillDaysBars, but against the minute file with true as the second Aux
		/// argument.
		/// </summary>
		public bool FillMinutesBars(int BarCount)
		{
			Monitor.Enter(_data_monitor);
			try
			{
				if (BarCount <= memHDataBars.DateHist.Count)
				{
					MergeHistoryArrays(memHDataBars.DateHist.Count - BarCount, BarCount);
					// The buffer is not cleared on this early path.
					return false;
				}
				BarCount -= memHDataBars.DateHist.Count;

				HistoryDataBars aInfo = new HistoryDataBars();
				try
				{
					if (bHistoryMaxDate)
						Aux.LoadBarsMaxDate(MinutesBinFileName, true, RealSessions, BarCount, aInfo.DateHist, aInfo.OpenHist, aInfo.HighHist, aInfo.LowHist, aInfo.CloseHist, aInfo.VolumeHist, dHistoryMaxDate);
					else
					{
						if (bHistoryBaseline)
							Aux.LoadBarsMinDate(MinutesBinFileName, true, RealSessions, BarCount, aInfo.DateHist, aInfo.OpenHist, aInfo.HighHist, aInfo.LowHist, aInfo.CloseHist, aInfo.VolumeHist, dtHistoryBaseline.ToOADate(), Aux.EDateType.Minute);
						if (aInfo.DateHist.Count != BarCount)
						{
							aInfo = new HistoryDataBars();
							Aux.LoadBars(MinutesBinFileName, true, RealSessions, BarCount, aInfo.DateHist, aInfo.OpenHist, aInfo.HighHist, aInfo.LowHist, aInfo.CloseHist, aInfo.VolumeHist, Emulation, EmulationBasis.ToOADate());
						}
					}
				}
				catch
				{
				}

				HDataBars = aInfo;
				// The minute filter tests only pairs on the same calendar day. At a day change, i
				// advances once more, so that pair and the next one are both skipped.
				if (bFilterData && dFilterData > 0.0001)
				{
					double d = dFilterData / 100.0;
					for (int i = 1; i < HDataBars.DateHist.Count; i++)
					{
						DateTime DT = DateTime.FromOADate(HDataBars.DateHist[i - 1]);
						if (DT.Date == DateTime.FromOADate(HDataBars.DateHist[i]).Date)
						{
							bool b = Math.Abs(HDataBars.LowHist[i - 1] - HDataBars.LowHist[i]) > d * HDataBars.LowHist[i - 1];
							bool b2 = Math.Abs(HDataBars.HighHist[i - 1] - HDataBars.HighHist[i]) > d * HDataBars.HighHist[i - 1];
							if (b || b2)
							{
								HDataBars.OpenHist.RemoveAt(i);
								HDataBars.CloseHist.RemoveAt(i);
								HDataBars.HighHist.RemoveAt(i);
								HDataBars.LowHist.RemoveAt(i);
								HDataBars.VolumeHist.RemoveAt(i);

								HDataBars.OpenHist.Insert(i - 1, HDataBars.OpenHist[i - 1]);
								HDataBars.CloseHist.Insert(i - 1, HDataBars.CloseHist[i - 1]);
								HDataBars.HighHist.Insert(i - 1, HDataBars.HighHist[i - 1]);
								HDataBars.LowHist.Insert(i - 1, HDataBars.LowHist[i - 1]);
								HDataBars.VolumeHist.Insert(i - 1, HDataBars.VolumeHist[i - 1]);
							}
						}
						else i++;
					}
				}

				if (HDataBars.DateHist.Count == 0) return false;
				MergeHistoryArrays();
				ClearInternalHistoryArrays(0);
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(_data_monitor);
				if (OnIntermediateHistoryLoad != null) OnIntermediateHistoryLoad();
			}
			return true;
		}

		/// <summary>
		/// Has no buffer shortcut: it loads every minute bar from dStartDate and then appends the
		/// whole buffer.
		/// </summary>
		public bool FillMinutesBarsMinDate(double dStartDate)
		{
			Monitor.Enter(_data_monitor);
			try
			{
				HistoryDataBars aInfo = new HistoryDataBars();
				try
				{
					Aux.LoadBars(MinutesBinFileName, true, RealSessions, dStartDate,
						aInfo.DateHist, aInfo.OpenHist, aInfo.HighHist, aInfo.LowHist,
						aInfo.CloseHist, aInfo.VolumeHist);
				}
				catch
				{
				}

				HDataBars = aInfo;
				if (bFilterData && dFilterData > 0.0001)
				{
					double d = dFilterData / 100.0;
					for (int i = 1; i < HDataBars.DateHist.Count; i++)
					{
						DateTime DT = DateTime.FromOADate(HDataBars.DateHist[i - 1]);
						if (DT.Date == DateTime.FromOADate(HDataBars.DateHist[i]).Date)
						{
							bool b = Math.Abs(HDataBars.LowHist[i - 1] - HDataBars.LowHist[i]) > d * HDataBars.LowHist[i - 1];
							bool b2 = Math.Abs(HDataBars.HighHist[i - 1] - HDataBars.HighHist[i]) > d * HDataBars.HighHist[i - 1];

							if (b || b2)
							{
								HDataBars.OpenHist.RemoveAt(i);
								HDataBars.CloseHist.RemoveAt(i);
								HDataBars.HighHist.RemoveAt(i);
								HDataBars.LowHist.RemoveAt(i);
								HDataBars.VolumeHist.RemoveAt(i);

								HDataBars.OpenHist.Insert(i - 1, HDataBars.OpenHist[i - 1]);
								HDataBars.CloseHist.Insert(i - 1, HDataBars.CloseHist[i - 1]);
								HDataBars.HighHist.Insert(i - 1, HDataBars.HighHist[i - 1]);
								HDataBars.LowHist.Insert(i - 1, HDataBars.LowHist[i - 1]);
								HDataBars.VolumeHist.Insert(i - 1, HDataBars.VolumeHist[i - 1]);
							}
						}
						else i++;
					}
				}

				if (HDataBars.DateHist.Count == 0) return false;
				MergeHistoryArrays();
				ClearInternalHistoryArrays(0);
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(_data_monitor);
				if (OnIntermediateHistoryLoad != null) OnIntermediateHistoryLoad();
			}
			return true;
		}

		/// <summary>
		/// Fills HDataTicks with the most recent ticks so that file ticks plus buffered ticks reach
		/// TickCount. Loaded tick history is cleared first, so even the early path merges into
		/// empty lists.
		/// </summary>
		public bool FillTicks(int TickCount)
		{
			Monitor.Enter(_data_monitor);
			try
			{
				ClearTickArrays(0);

				// Example: TickCount 100 with 300 buffered ticks merges buffer indexes 200 to 299
				// and returns false.
				if (TickCount <= memHDataTicks.TickDate.Count)
				{
					MergeTickArrays(memHDataTicks.TickDate.Count - TickCount, TickCount);
					return false;
				}
				TickCount -= memHDataTicks.TickDate.Count;

				HistoryDataTicks aInfo = new HistoryDataTicks();
				try
				{
					// Same precedence as the bar loads: max date first, then baseline, then a
					// fresh fallback load when the count differs from the request.
					if (bHistoryMaxDate)
						_dPeriod = Aux.LoadTicksMaxDate(TicksBinFileName, true, RealSessions, TickCount, aInfo.TickDate, aInfo.TickPrice, aInfo.TickVolume, dHistoryMaxDate);
					else
					{
						if (bHistoryBaseline)
							_dPeriod = Aux.LoadTicksMinDate(TicksBinFileName, true, RealSessions, TickCount, aInfo.TickDate, aInfo.TickPrice, aInfo.TickVolume, dtHistoryBaseline.ToOADate());
						if (aInfo.TickDate.Count != TickCount)
						{
							aInfo = new HistoryDataTicks();
							_dPeriod = Aux.LoadTicks(TicksBinFileName, true, RealSessions, TickCount, aInfo.TickDate, aInfo.TickPrice, aInfo.TickVolume, Emulation, EmulationBasis.ToOADate());
						}
					}
				}
				catch
				{
				}

				HDataTicks = aInfo;
				// The tick filter tests same-day pairs and flags a NaN price, a zero price, or a
				// jump beyond d times the previous price. With 2%, a previous price of 50 and a
				// current price of 51.5, the jump 1.5 exceeds 1.0, so the tick is flagged.
				if (bFilterData && dFilterData > 0.0001)
				{
					double d = dFilterData / 100.0;
					for (int i = 1; i < HDataTicks.TickDate.Count; i++)
					{
						DateTime DT = DateTime.FromOADate(HDataTicks.TickDate[i - 1]);
						if (DT.Date == DateTime.FromOADate(HDataTicks.TickDate[i]).Date)
						{
							if (double.IsNaN(HDataTicks.TickPrice[i]) || HDataTicks.TickPrice[i] == 0 || Math.Abs(HDataTicks.TickPrice[i - 1] - HDataTicks.TickPrice[i]) > d * HDataTicks.TickPrice[i - 1])
							{
								// The flagged tick takes the previous tick's price and volume and
								// keeps its own date, and list lengths stay equal.
								HDataTicks.TickPrice.RemoveAt(i);
								HDataTicks.TickVolume.RemoveAt(i);

								HDataTicks.TickPrice.Insert(i - 1, HDataTicks.TickPrice[i - 1]);
								HDataTicks.TickVolume.Insert(i - 1, HDataTicks.TickVolume[i - 1]);
							}
						}
						else i++;
					}
				}

				if (HDataTicks.TickDate.Count == 0) return false;
				// Appends the whole tick buffer, then empties it.
				MergeTickArrays(0, memHDataTicks.TickDate.Count);
				ClearInternalTickHistoryArrays(0);
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(_data_monitor);
				if (OnIntermediateHistoryLoad != null) OnIntermediateHistoryLoad();
			}
			return true;
		}

		/// <summary>
		/// Has no buffer shortcut: it loads all ticks from dStartDate, then filters and appends the
		/// whole buffer.
		/// </summary>
		public bool FillTicksMinDate(double dStartDate)
		{
			Monitor.Enter(_data_monitor);
			try
			{
				HistoryDataTicks aInfo = new HistoryDataTicks();
				try
				{
					_dPeriod = Aux.LoadTicks(TicksBinFileName, true, RealSessions, dStartDate, aInfo.TickDate, aInfo.TickPrice, aInfo.TickVolume);
				}
				catch
				{
				}

				HDataTicks = aInfo;
				if (bFilterData && dFilterData > 0.0001)
				{
					double d = dFilterData / 100.0;
					for (int i = 1; i < HDataTicks.TickDate.Count; i++)
					{
						DateTime DT = DateTime.FromOADate(HDataTicks.TickDate[i - 1]);
						if (DT.Date == DateTime.FromOADate(HDataTicks.TickDate[i]).Date)
						{
							if (double.IsNaN(HDataTicks.TickPrice[i]) || HDataTicks.TickPrice[i] == 0 || Math.Abs(HDataTicks.TickPrice[i - 1] - HDataTicks.TickPrice[i]) > d * HDataTicks.TickPrice[i - 1])
							{
								HDataTicks.TickPrice.RemoveAt(i);
								HDataTicks.TickVolume.RemoveAt(i);

								HDataTicks.TickPrice.Insert(i - 1, HDataTicks.TickPrice[i - 1]);
								HDataTicks.TickVolume.Insert(i - 1, HDataTicks.TickVolume[i - 1]);
							}
						}
						else i++;
					}
				}

				if (HDataTicks.TickDate.Count == 0) return false;
				MergeTickArrays(0, memHDataTicks.TickDate.Count);
				ClearInternalTickHistoryArrays(0);
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(_data_monitor);
				if (OnIntermediateHistoryLoad != null) OnIntermediateHistoryLoad();
			}
			return true;
		}

		// ticks in history are loaded with the latest ones added to the end but we're using shift array method
		// so the latest need to go to the front
		public void ReverseTickArrays()
		{
			// All three lists must be reversed together to keep indexes aligned.
			memHDataTicks.TickDate.Reverse();
			memHDataTicks.TickPrice.Reverse();
			memHDataTicks.TickVolume.Reverse();
		}

		/// <summary>
		/// appends a tick to the end of the tick array
		/// </summary>
		public void AddTick(double DT, double Price, double Volume)
		{
			memHDataTicks.TickDate.Add(DT);
			memHDataTicks.TickPrice.Add(Price);
			memHDataTicks.TickVolume.Add(Volume);
		}

		/// <summary>
		/// Inserts at the same index in all six buffer lists. Index 0 puts the bar first and Index
		/// equal to Count appends it, while any larger Index makes List.Insert throw.
		/// </summary>
		protected void InsertInternalBar(int Index, double DT, double Open, double High, double Low, double Close, double Volume)
		{
			memHDataBars.DateHist.Insert(Index, DT);
			memHDataBars.OpenHist.Insert(Index, Open);
			memHDataBars.HighHist.Insert(Index, High);
			memHDataBars.LowHist.Insert(Index, Low);
			memHDataBars.CloseHist.Insert(Index, Close);
			memHDataBars.VolumeHist.Insert(Index, Volume);
		}

		/// <summary>
		/// Appends the whole bar buffer.
		/// </summary>
		private void MergeHistoryArrays()
		{
			MergeHistoryArrays(0, memHDataBars.DateHist.Count);
		}

		/// <summary>
		/// Appends Count buffered bars starting at Index, and does nothing when the buffer is
		/// empty. GetRange throws if the range runs past the buffer, and then trims spare capacity.
		/// </summary>
		private void MergeHistoryArrays(int Index, int Count)
		{
			if (memHDataBars.DateHist != null && memHDataBars.DateHist.Count > 0)
			{
				HDataBars.DateHist.AddRange(memHDataBars.DateHist.GetRange(Index, Count));
				HDataBars.OpenHist.AddRange(memHDataBars.OpenHist.GetRange(Index, Count));
				HDataBars.HighHist.AddRange(memHDataBars.HighHist.GetRange(Index, Count));
				HDataBars.LowHist.AddRange(memHDataBars.LowHist.GetRange(Index, Count));
				HDataBars.CloseHist.AddRange(memHDataBars.CloseHist.GetRange(Index, Count));
				HDataBars.VolumeHist.AddRange(memHDataBars.VolumeHist.GetRange(Index, Count));
				TrimHistoryArrays();
			}
		}

		/// <summary>
		/// Tick version of the range merge, with the same bounds rule.
		/// </summary>
		private void MergeTickArrays(int Index, int Count)
		{
			if (memHDataTicks.TickDate != null && memHDataTicks.TickDate.Count > 0)
			{
				HDataTicks.TickDate.AddRange(memHDataTicks.TickDate.GetRange(Index, Count));
				HDataTicks.TickPrice.AddRange(memHDataTicks.TickPrice.GetRange(Index, Count));
				HDataTicks.TickVolume.AddRange(memHDataTicks.TickVolume.GetRange(Index, Count));
				TrimTickArrays();
			}
		}

		/// <summary>
		/// Clear must come before setting Capacity, because a Capacity below Count throws. With
		/// Capacity 0 the backing arrays are released.
		/// </summary>
		protected void ClearInternalHistoryArrays(int Capacity)
		{
			memHDataBars.DateHist.Clear();
			memHDataBars.OpenHist.Clear();
			memHDataBars.HighHist.Clear();
			memHDataBars.LowHist.Clear();
			memHDataBars.CloseHist.Clear();
			memHDataBars.VolumeHist.Clear();

			memHDataBars.DateHist.Capacity = Capacity;
			memHDataBars.OpenHist.Capacity = Capacity;
			memHDataBars.HighHist.Capacity = Capacity;
			memHDataBars.LowHist.Capacity = Capacity;
			memHDataBars.CloseHist.Capacity = Capacity;
			memHDataBars.VolumeHist.Capacity = Capacity;
		}

		/// <summary>
		/// Empties the tick buffer, in the same order for the same reason.
		/// </summary>
		protected void ClearInternalTickHistoryArrays(int Capacity)
		{
			memHDataTicks.TickDate.Clear();
			memHDataTicks.TickPrice.Clear();
			memHDataTicks.TickVolume.Clear();

			memHDataTicks.TickDate.Capacity = Capacity;
			memHDataTicks.TickPrice.Capacity = Capacity;
			memHDataTicks.TickVolume.Capacity = Capacity;
		}

		/// <summary>
		/// Empties the loaded tick history, not the buffer.
		/// </summary>
		protected void ClearTickArrays(int Capacity)
		{
			HDataTicks.TickDate.Clear();
			HDataTicks.TickPrice.Clear();
			HDataTicks.TickVolume.Clear();

			HDataTicks.TickDate.Capacity = Capacity;
			HDataTicks.TickPrice.Capacity = Capacity;
			HDataTicks.TickVolume.Capacity = Capacity;
		}

		/// <summary>
		/// Reverses the bar buffer in place across all six lists.
		/// </summary>
		protected void ReverseHistoryArrays()
		{
			memHDataBars.DateHist.Reverse();
			memHDataBars.OpenHist.Reverse();
			memHDataBars.HighHist.Reverse();
			memHDataBars.LowHist.Reverse();
			memHDataBars.CloseHist.Reverse();
			memHDataBars.VolumeHist.Reverse();
		}

		/// <summary>
		/// Empties the loaded bar history, in the same Clear-then-Capacity order.
		/// </summary>
		protected void ClearHistoryArrays(int Capacity)
		{
			HDataBars.DateHist.Clear();
			HDataBars.OpenHist.Clear();
			HDataBars.HighHist.Clear();
			HDataBars.LowHist.Clear();
			HDataBars.CloseHist.Clear();
			HDataBars.VolumeHist.Clear();

			HDataBars.DateHist.Capacity = Capacity;
			HDataBars.OpenHist.Capacity = Capacity;
			HDataBars.HighHist.Capacity = Capacity;
			HDataBars.LowHist.Capacity = Capacity;
			HDataBars.CloseHist.Capacity = Capacity;
			HDataBars.VolumeHist.Capacity = Capacity;
		}

		/// <summary>
		/// Shrinks each list's capacity to its count. This runs after every bar merge.
		/// </summary>
		protected void TrimHistoryArrays()
		{
			HDataBars.DateHist.TrimExcess();
			HDataBars.OpenHist.TrimExcess();
			HDataBars.HighHist.TrimExcess();
			HDataBars.LowHist.TrimExcess();
			HDataBars.CloseHist.TrimExcess();
			HDataBars.VolumeHist.TrimExcess();
		}

		protected void TrimTickArrays()
		{
			HDataTicks.TickDate.TrimExcess();
			HDataTicks.TickPrice.TrimExcess();
			HDataTicks.TickVolume.TrimExcess();
		}

		public void UpdateHistoricalData()
		{
			// In cmMain mode the request is BarCount × Repeat, scaled further for cycles served
			// from a finer file.
			if (ChartMode == BrareNex.eChartMode.cmMain)
			{
				switch (DC.CycleBase)
				{
					// These cycle bases load nothing.
					case DataCycleBase.SECOND:
					case DataCycleBase.QUARTER:
					case DataCycleBase.HALFYEAR:
						return;
					case DataCycleBase.TICK:
						FillTicks(DC.Repeat * this.BarCount);
						break;
					case DataCycleBase.MINUTE:
						FillMinutesBars(DC.Repeat * this.BarCount);
						break;
					case DataCycleBase.HOUR:
						// Hour bars are served from the minute file: Repeat 2 with BarCount 100
						// requests 12000 minute bars.
						FillMinutesBars(60 * DC.Repeat * this.BarCount);
						break;
					case DataCycleBase.DAY:
						FillDaysBars(DC.Repeat * this.BarCount);
						break;
					case DataCycleBase.WEEK:
						// Week, month and year are served from the day file with fixed factors.
						// WEEK with Repeat 1 and BarCount 100 requests 500 day bars, and YEAR
						// requests 24000.
						FillDaysBars(5 * DC.Repeat * this.BarCount);
						break;
					case DataCycleBase.MONTH:
						FillDaysBars(23 * DC.Repeat * this.BarCount);
						break;
					case DataCycleBase.YEAR:
						FillDaysBars(240 * DC.Repeat * this.BarCount);
						break;
				}
			}
			else
				if (ChartMode == BrareNex.eChartMode.cmExt && !double.IsNaN(this.dExtChartStartDate))
				{
					// In cmExt mode, BarCount is ignored and everything from ExtChartStartDate is
					// loaded. HOUR reads the minute file, and WEEK, MONTH and YEAR read the day
					// file.
					switch (DC.CycleBase)
					{
						case DataCycleBase.SECOND:
						case DataCycleBase.QUARTER:
						case DataCycleBase.HALFYEAR:
							return;
						case DataCycleBase.TICK:
							FillTicksMinDate(this.dExtChartStartDate);
							break;
						case DataCycleBase.MINUTE:
							FillMinutesBarsMinDate(this.dExtChartStartDate);
							break;
						case DataCycleBase.HOUR:
							FillMinutesBarsMinDate(this.dExtChartStartDate);
							break;
						case DataCycleBase.DAY:
							FillDaysBarsMinDate(this.dExtChartStartDate);
							break;
						case DataCycleBase.WEEK:
							FillDaysBarsMinDate(this.dExtChartStartDate);
							break;
						case DataCycleBase.MONTH:
							FillDaysBarsMinDate(this.dExtChartStartDate);
							break;
						case DataCycleBase.YEAR:
							FillDaysBarsMinDate(this.dExtChartStartDate);
							break;
					}
				}
		}

		/// <summary>
		/// Returns the date of the last record whose date is not NaN. A missing file or any read
		/// error gives DateTime.FromOADate(0).
		/// </summary>
		public static DateTime GetLatestDateTime(string FileName, int RecordSize)
		{
			DateTime DT = DateTime.FromOADate(0);
			if (System.IO.File.Exists(FileName))
			{
				// The file lock is held while reading and released in the finally block.
				Aux.LockFile(FileName);
				try
				{
					using (BinaryReader br = new BinaryReader(new FileStream(FileName, FileMode.Open, FileAccess.Read)))
					{
						// Moves to the start of the last record. A file shorter than one record
						// makes this seek throw, and the catch leaves the default result.
						br.BaseStream.Seek(-RecordSize, System.IO.SeekOrigin.End);

						double dDate = br.ReadDouble();
						while (double.IsNaN(dDate))
						{
							// After ReadDouble the position is the record start + 8, so stepping
							// back RecordSize + 8 reaches the previous record's start. With
							// RecordSize 24, a record at 96 leaves the position at 104, and the
							// step lands on 72. If every date is NaN, the seek eventually goes
							// before the start, throws and is caught.
							br.BaseStream.Seek(-(RecordSize + 8), System.IO.SeekOrigin.Current);
							dDate = br.ReadDouble();
						}
						DT = DateTime.FromOADate(dDate);
					}
				}
				catch
				{
					// in case there are any exceptions the calling function will recognize the condition by the DateTime.FromOADate(0)
				}
				finally
				{
					Aux.UnlockFile(FileName);
				}
			}
			return DT;
		}

		/// <summary>
		/// Builds a prefix letter followed by Repeat: MINUTE with 5 gives "m5" and MONTH with 1
		/// gives "M1", so case separates minute from month. Other cycle bases fall back to
		/// DataCycle.ToString.
		/// </summary>
		public static string DC2String(DataCycle dc)
		{
			switch (dc.CycleBase)
			{
				case DataCycleBase.TICK:	return "T" + dc.Repeat.ToString();
				case DataCycleBase.MINUTE:	return "m" + dc.Repeat.ToString();
				case DataCycleBase.HOUR:	return "H" + dc.Repeat.ToString();
				case DataCycleBase.DAY:		return "D" + dc.Repeat.ToString();
				case DataCycleBase.WEEK:	return "W" + dc.Repeat.ToString();
				case DataCycleBase.MONTH:	return "M" + dc.Repeat.ToString();
				case DataCycleBase.YEAR:	return "Y" + dc.Repeat.ToString();
				default: return dc.ToString();
			}
		}

		/// <summary>
		/// Passed to the fallback LoadBars and LoadTicks calls together with EmulationBasis.
		/// </summary>
		private bool bEmulation = false;
		public bool Emulation
		{
			get { return this.bEmulation; }
			set { this.bEmulation = value; }
		}

		/// <summary>
		/// Converted with ToOADate on each fallback load. It defaults to DateTime.MaxValue.
		/// </summary>
		private DateTime dtBasis = System.DateTime.MaxValue;
		public DateTime EmulationBasis
		{
			get { return this.dtBasis; }
			set { this.dtBasis = value; }
		}

		private int iEmBars = 1;
		public int EmBars
		{
			get { return this.iEmBars; }
			set { this.iEmBars = value; }
		}

		private int iEmFrac = 0;
		public int EmFrac
		{
			get { return this.iEmFrac; }
			set { this.iEmFrac = value; }
		}
	}
}
