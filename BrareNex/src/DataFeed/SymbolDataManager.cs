/*
 * Keeps one process-wide manager for four market data feeders. Each feeder is loaded from stored
 * assembly bytes, and until then a DummyFeeder fills its slot. The feeders' events are forwarded
 * to static SimpleDataManager methods. SimpleDataManager instances register through AddIQM and
 * RemoveIQM, which start or stop tick streams on each instance's chosen feeder, and reference
 * counts decide when a disconnected feeder is connected. A one-second timer does the recurring
 * work: connecting feeders, giving one history download to each idle online feeder in round-robin
 * order over registered managers, forwarding queued error reports, and counting down reconnect
 * delays shown on the main form. Initialize must run before Instance is used, and shared state is
 * guarded by SimpleDataManager's static lock (StLock, TryStLock and StUnlock).
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Reflection;
using System.Windows.Forms;
using BrareNex.UI;
using System.Globalization;
using Melsator.Finance;
using Melsator.Finance.Win;
using BrareNex.DataFeeder.Interface;
using Melsator.Finance.DataProvider;
using BrareNex;
using System.Threading;
using System.Security.Cryptography;
using System.IO;
using System.Management;
using BrareNex.Common;
using BrareNex.Collections;
using static BrareNex.Config;

namespace BrareNex.DataFeed
{
	//This a singleton for SimpleDataManagers
	public class SymbolDataManager
	{
		/// <summary>
		/// Stays null until Initialize runs, so Instance returns null before that call.
		/// </summary>
		static SymbolDataManager _instance = null;
		/// <summary>
		/// A boxed bool used only as the lock object around bIQDisconnect; its value is never read.
		/// </summary>
		static object disconnectMonitor = false;


		#region Feeders data initialization and disposal

		/// <summary>
		/// Holds an error report raised on a feeder's thread so the timer pass can forward it later
		/// while holding the shared lock. CycleBase is set only for historical errors.
		/// </summary>
		struct DataErrorItem
		{
			public string Symbol;
			public EDataFeed DataFeeder;
			public bool IsHistorical;
			public string ErrorMessage;
			public DataCycleBase CycleBase;
		}

		/// <summary>
		/// Raw feeder assembly bytes, one array per feeder. A CheckXFeederStream call stores them
		/// after a trial load succeeds, and LoadFeeders(true) clears them; a null array means
		/// LoadFeeders skips that feeder.
		/// </summary>
		byte[] abWTStream;
		byte[] abIQStream;
		byte[] abIBStream;
		byte[] abOTStream;

		/// <summary>
		/// Each LoadTCPTRADETrigger call appends one entry in load order; nothing in this class
		/// removes entries.
		/// </summary>
		List<Melsator.Finance.DataProvider.TCPTradeTriggerS> _aTriggers = new List<Melsator.Finance.DataProvider.TCPTradeTriggerS>();


		/// <summary>
		/// Returns the live list itself, so callers see later additions and can change its
		/// contents.
		/// </summary>
		public System.Collections.Generic.List<Melsator.Finance.DataProvider.TCPTradeTriggerS> Triggers
		{
			get { return this._aTriggers; }
		}

		/// <summary>
		/// Wraps the bytes in a MemoryStream; the other overload's StreamReader disposes that
		/// stream when it finishes reading.
		/// </summary>
		public void LoadTCPTRADETrigger(byte[] bStream, string sSymbols)
		{
			LoadTCPTRADETrigger(new System.IO.MemoryStream(bStream), sSymbols);
		}

		/// <summary>
		/// Builds one TCPTradeTriggerS. sSymbols supplies up to five semicolon-separated names: the
		/// trigger name, then the IQ, IB, WT and OT symbols. The stream supplies comma-separated
		/// lines whose first field is a tag and whose remaining fields are numbers or times. Lines
		/// with unknown tags are ignored.
		/// </summary>
		public void LoadTCPTRADETrigger(System.IO.Stream str, string sSymbols)
		{
			TCPTradeTriggerS tT = new TCPTradeTriggerS();

			// Rewinds to the start so a stream that was just written or read is parsed from its
			// first byte. The stream must therefore be seekable.
			str.Position = 0;

			using (System.IO.StreamReader sr = new System.IO.StreamReader(str))
			{
				// Example: "es; @es# ;ES;;" splits into five parts. That gives Name "ES", IQSymb
				// "@ES#", IBSymb "ES", and empty WT and OT symbols. Missing trailing parts leave
				// those properties untouched.
				string[] sStr = sSymbols.Split(';');

				if (sStr.Length > 0) tT.Name = sStr[0].Trim().ToUpper();
				if (sStr.Length > 1) tT.IQSymb = sStr[1].Trim().ToUpper();
				if (sStr.Length > 2) tT.IBSymb = sStr[2].Trim().ToUpper();
				if (sStr.Length > 3) tT.WTSymb = sStr[3].Trim().ToUpper();
				if (sStr.Length > 4) tT.OTSymb = sStr[4].Trim().ToUpper();

				string line = "";
				while ((line = sr.ReadLine()) != null)
				{
					sStr = line.Split(',');

					// The array has one slot per field after the tag. Blank fields stay 0 and
					// unparsable ones become NaN. Example: "DR1,1.5,,x" gives [1.5, 0, NaN]. An
					// empty line splits into one empty field, which gives a zero-length array and
					// the default branch.
					double[] dPr = new double[sStr.Length - 1];
					switch (sStr[0].ToUpper().Trim())
					{
						case "DR1":
						case "DS1":
						case "DR2":
						case "DS2":
						case "WR":
						case "WS":
						case "MR":
						case "MS":
							for (int i = 1; i < sStr.Length; i++)
							{
								if (sStr[i].Trim() != "")
								{
									// Invariant number format, so '.' is the decimal separator
									// whatever the user's locale.
									try { dPr[i-1] = double.Parse(sStr[i].Trim(), NumberFormatInfo.InvariantInfo); }
									catch { dPr[i-1] = double.NaN; }
								}
							}
							
							// The tag is checked a second time to choose which property receives
							// the parsed array. A repeated tag replaces the array stored by its
							// earlier line.
							switch (sStr[0].ToUpper().Trim())
							{
								case "DR1":
									tT.RD1 = dPr;
									break;
								case "DS1":
									tT.SD1 = dPr;
									break;
								case "DR2":
									tT.RD2 = dPr;
									break;
								case "DS2":
									tT.SD2 = dPr;
									break;
								case "WR":
									tT.RW = dPr;
									break;
								case "WS":
									tT.SW = dPr;
									break;
								case "MR":
									tT.RM = dPr;
									break;
								case "MS":
									tT.SM = dPr;
									break;
							}
							break;
						// A "T" line holds times of day, stored as fractions of a day.
						case "T":
							for (int i = 1; i < sStr.Length; i++)
							{
								if (sStr[i].Trim() != "")
								{
									try
									{
										// ToOADate yields days since the OLE base date, and
										// removing the whole-day part leaves the time of day.
										// Example: "14:30" gives 14.5 / 24 = 0.6041666. The parse
										// uses the current culture, unlike the numeric lines.
										dPr[i - 1] = DateTime.Parse(sStr[i].Trim()).ToOADate();
										dPr[i - 1] -= (int)dPr[i - 1];
									}
									catch
									{
										dPr[i - 1] = double.NaN;
									}
								}
							}
							tT.T = dPr;
							break;
						default:
							break;
					}
				}
			}

			// The trigger is added even when no line matched a known tag; it then holds only the
			// names taken from sSymbols.
			_aTriggers.Add(tT);
		}

		public static SymbolDataManager Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Creates a new instance and replaces any earlier one. The earlier instance's feeders and
		/// timer are not touched here.
		/// </summary>
		public static void Initialize()
		{
			_instance = new SymbolDataManager();
		}
        
		/// <summary>
		/// Every slot starts as a DummyFeeder, so status queries and event wiring never meet a null
		/// feeder. Load*Feeder later replaces these placeholders.
		/// </summary>
		private SymbolDataManager()
		{
			wtDataManager = new DummyFeeder();
			iqDataManager = new DummyFeeder();
			ibDataManager = new DummyFeeder();
			otDataManager = new DummyFeeder();
		}
        
		/// <summary>
		/// Installs a new 1000 ms timer on the static Instance, replacing the field-initialized
		/// timer, which has no handler. System.Timers events run on thread-pool threads, so every
		/// tick handler runs off the UI thread.
		/// </summary>
		public void StartTicker()
		{						
			Instance.tProcessor = new System.Timers.Timer(1000);
			Instance.tProcessor.Elapsed += new System.Timers.ElapsedEventHandler(tProcessor_Elapsed);
			Instance.tProcessor.Start();
		}

		/// <summary>
		/// With bErase set, it only forgets the stored bytes; feeders that are already loaded stay
		/// in place. Otherwise it loads each feeder that has stored bytes, in the order IB, IQ, WT,
		/// OT, and re-subscribes the ticks of managers that use it.
		/// </summary>
		internal void LoadFeeders(bool bErase)
		{
			if (bErase)
			{
				abWTStream = null;
				abIBStream = null;
				abIQStream = null;
				abOTStream = null;
				return;
			}

			if (abIBStream != null)
			{
				LoadIBFeeder(abIBStream);
				InvalidateIQMsStatus(EDataFeed.IBFeeder);
			}
			if (abIQStream != null)
			{
				LoadIQFeeder(abIQStream);
				InvalidateIQMsStatus(EDataFeed.IQFeeder);
			}
			if (abWTStream != null)
			{
				LoadYahooFeeder(abWTStream);
				InvalidateIQMsStatus(EDataFeed.WTFeeder);
			}
			if (abOTStream != null)
			{
				LoadOTFeeder(abOTStream);
				InvalidateIQMsStatus(EDataFeed.OTFeeder);
			}

			// Runs once after all the loads, so the settings are reapplied against the new
			// feeders.
			SimpleDataManager.StUpdateWithSdmSettings();
		}


		/// <summary>
		/// Only real feeders are detached. Each Disconnect* call puts a DummyFeeder back into its
		/// slot.
		/// </summary>
		public void ShutDownFeeders()
		{
			if (!(wtDataManager is DummyFeeder)) DisconnectWT();
			if (!(otDataManager is DummyFeeder)) DisconnectOT();
			if (!(iqDataManager is DummyFeeder)) DisconnectIQ();
			if (!(ibDataManager is DummyFeeder)) DisconnectIB();
		}

		/// <summary>
		/// Trial load. Assembly.Load throws on bytes that are not an assembly, and the cast throws
		/// if the created type does not implement IDataFeed. The bytes are stored only when neither
		/// throws.
		/// </summary>
		internal void CheckIBFeederStream(byte[] bIBStream)
		{
			Assembly aIB = Assembly.Load(bIBStream);
			IDataFeed dfmFeederTest = (IDataFeed)aIB.CreateInstance("BrareNex.DataFeed.IBFeeder");
			abIBStream = bIBStream;
		}

		/// <summary>
		/// Creates the IB feeder from the bytes and subscribes every handler. Shared handlers
		/// (DataManager_*) serve all feeders, while the ibDataManager_* handlers tag data with the
		/// IB feeder. IB is the only feeder that also gets OnUpdateHistory and OnCallBackMessage.
		/// The closing status call refreshes the UI with the disconnected state.
		/// </summary>
		internal void LoadIBFeeder(byte[] bIBStream)
		{
			Assembly aIB = Assembly.Load(bIBStream);
			ibDataManager = (IDataFeed)aIB.CreateInstance("BrareNex.DataFeed.IBFeeder");
			ibDataManager.OnHistoryReceived += new OnHistoryReceivedHandler(DataManager_OnHistoryReceived);
			ibDataManager.OnProcess += new OnProcessHandler(DataManager_OnProcess);
			ibDataManager.OnStatusChanged += new OnStatusChangedHandler(ibDataManager_OnStatusChanged);
			ibDataManager.OnTickReceived += new OnTickReceivedHandler(ibDataManager_OnTickReceived);
			ibDataManager.OnBusyChanged += new OnBusyChangedHandler(ibDataManager_OnBusyChanged);
			ibDataManager.OnTaskStarted += new OnTaskStartedHandler(ibDataManager_OnTaskStarted);
			ibDataManager.OnTaskFinished += new OnTaskFinishedHandler(ibDataManager_OnTaskFinished);
			ibDataManager.OnLostConnection += new EventHandler(ibDataManager_OnLostConnection);
			ibDataManager.OnGotConnection += new EventHandler(ibDataManager_OnGotConnection);
			ibDataManager.OnHistoryDataError += new OnDataErrorHandlerDC(DataManager_OnHistoryDataError);
			ibDataManager.OnRealTimeDataError += new OnDataErrorHandler(DataManager_OnRealTimeDataError);
			ibDataManager.OnUpdatePeriodsBack += new OnUpdatePeriodsBackHandler(DataManager_OnUpdatePeriodsBack);
			ibDataManager.OnMessage += new OnMessageHandler(DataManager_OnMessage);
			ibDataManager.OnReturnHQI += new OnReturnHQIHandler(DataManager_OnReturnHQI);
			ibDataManager.OnUpdateHistory += new OnUpdateHistoryHandler(ibDataManager_OnUpdateHistory);
			ibDataManager.OnAccountError += new OnAccountErrorHandler(DataManager_OnAccountError);
			ibDataManager.OnCallBackMessage += new OnCallBackMessageHandler(ibDataManager_OnCallBackMessage);
			ibDataManager.Config = MainForm.AppConfig;

			ibDataManager_OnStatusChanged(EDFStatus.disconnected);
		}

		/// <summary>
		/// Removing handlers with new delegate instances works because delegate removal matches by
		/// target object and method. The events must match those subscribed in LoadIBFeeder for the
		/// old feeder to be fully released.
		/// </summary>
		internal void DisconnectIB()
		{
			ibDataManager.OnHistoryReceived -= new OnHistoryReceivedHandler(DataManager_OnHistoryReceived);
			ibDataManager.OnProcess -= new OnProcessHandler(DataManager_OnProcess);
			ibDataManager.OnStatusChanged -= new OnStatusChangedHandler(ibDataManager_OnStatusChanged);
			ibDataManager.OnTickReceived -= new OnTickReceivedHandler(ibDataManager_OnTickReceived);
			ibDataManager.OnBusyChanged -= new OnBusyChangedHandler(ibDataManager_OnBusyChanged);
			ibDataManager.OnTaskStarted -= new OnTaskStartedHandler(ibDataManager_OnTaskStarted);
			ibDataManager.OnTaskFinished -= new OnTaskFinishedHandler(ibDataManager_OnTaskFinished);
			ibDataManager.OnLostConnection -= new EventHandler(ibDataManager_OnLostConnection);
			ibDataManager.OnGotConnection -= new EventHandler(ibDataManager_OnGotConnection);
			ibDataManager.OnHistoryDataError -= new OnDataErrorHandlerDC(DataManager_OnHistoryDataError);
			ibDataManager.OnRealTimeDataError -= new OnDataErrorHandler(DataManager_OnRealTimeDataError);
			ibDataManager.OnUpdatePeriodsBack -= new OnUpdatePeriodsBackHandler(DataManager_OnUpdatePeriodsBack);
			ibDataManager.OnMessage -= new OnMessageHandler(DataManager_OnMessage);
			ibDataManager.OnReturnHQI -= new OnReturnHQIHandler(DataManager_OnReturnHQI);
			ibDataManager.OnUpdateHistory -= new OnUpdateHistoryHandler(ibDataManager_OnUpdateHistory);
			ibDataManager.OnAccountError -= new OnAccountErrorHandler(DataManager_OnAccountError);
			ibDataManager.OnCallBackMessage -= new OnCallBackMessageHandler(ibDataManager_OnCallBackMessage);
			// The notFound status is reported before the DummyFeeder swap. The IB status handler
			// does not read the field, so this order has no effect on what it shows.
			ibDataManager_OnStatusChanged(EDFStatus.notFound);
			ibDataManager = new DummyFeeder();
		}

		internal void CheckOTFeederStream(byte[] bOTStream)
		{
			Assembly aOT = Assembly.Load(bOTStream);
			IDataFeed dfmFeederTest = (IDataFeed)aOT.CreateInstance("BrareNex.DataFeed.OTFeeder");
			abOTStream = bOTStream;
		}

		/// <summary>
		/// Creates the feeder type BrareNex.DataFeed.OTFeeder from the given bytes; the parameter
		/// name bIBStream is only a name. Unlike the IB and WT loaders, it sets CoreObject to the
		/// main form and reports no initial status.
		/// </summary>
		internal void LoadOTFeeder(byte[] bIBStream)
		{
			Assembly aOT = Assembly.Load(bIBStream);
			otDataManager = (IDataFeed)aOT.CreateInstance("BrareNex.DataFeed.OTFeeder");
			otDataManager.OnHistoryReceived += new OnHistoryReceivedHandler(DataManager_OnHistoryReceived);
			otDataManager.OnProcess += new OnProcessHandler(DataManager_OnProcess);
			otDataManager.OnStatusChanged += new OnStatusChangedHandler(otDataManager_OnStatusChanged);
			otDataManager.OnTickReceived += new OnTickReceivedHandler(otDataManager_OnTickReceived);
			otDataManager.OnBusyChanged += new OnBusyChangedHandler(otDataManager_OnBusyChanged);
			otDataManager.OnTaskStarted += new OnTaskStartedHandler(otDataManager_OnTaskStarted);
			otDataManager.OnTaskFinished += new OnTaskFinishedHandler(otDataManager_OnTaskFinished);
			otDataManager.OnLostConnection += new EventHandler(otDataManager_OnLostConnection);
			otDataManager.OnGotConnection += new EventHandler(otDataManager_OnGotConnection);
			otDataManager.OnHistoryDataError += new OnDataErrorHandlerDC(DataManager_OnHistoryDataError);
			otDataManager.OnRealTimeDataError += new OnDataErrorHandler(DataManager_OnRealTimeDataError);
			otDataManager.OnUpdatePeriodsBack += new OnUpdatePeriodsBackHandler(DataManager_OnUpdatePeriodsBack);
			otDataManager.OnMessage += new OnMessageHandler(DataManager_OnMessage);
			otDataManager.OnReturnHQI += new OnReturnHQIHandler(DataManager_OnReturnHQI);
			otDataManager.OnAccountError += new OnAccountErrorHandler(DataManager_OnAccountError);
			otDataManager.Config = MainForm.AppConfig;
			otDataManager.CoreObject = MainForm.Instance;
		}

		/// <summary>
		/// Unhooks the same events LoadOTFeeder subscribed, then swaps in a DummyFeeder before
		/// reporting notFound.
		/// </summary>
		internal void DisconnectOT()
		{
			otDataManager.OnHistoryReceived -= new OnHistoryReceivedHandler(DataManager_OnHistoryReceived);
			otDataManager.OnProcess -= new OnProcessHandler(DataManager_OnProcess);
			otDataManager.OnStatusChanged -= new OnStatusChangedHandler(otDataManager_OnStatusChanged);
			otDataManager.OnTickReceived -= new OnTickReceivedHandler(otDataManager_OnTickReceived);
			otDataManager.OnBusyChanged -= new OnBusyChangedHandler(otDataManager_OnBusyChanged);
			otDataManager.OnTaskStarted -= new OnTaskStartedHandler(otDataManager_OnTaskStarted);
			otDataManager.OnTaskFinished -= new OnTaskFinishedHandler(otDataManager_OnTaskFinished);
			otDataManager.OnLostConnection -= new EventHandler(otDataManager_OnLostConnection);
			otDataManager.OnGotConnection -= new EventHandler(otDataManager_OnGotConnection);
			otDataManager.OnHistoryDataError -= new OnDataErrorHandlerDC(DataManager_OnHistoryDataError);
			otDataManager.OnRealTimeDataError -= new OnDataErrorHandler(DataManager_OnRealTimeDataError);
			otDataManager.OnUpdatePeriodsBack -= new OnUpdatePeriodsBackHandler(DataManager_OnUpdatePeriodsBack);
			otDataManager.OnMessage -= new OnMessageHandler(DataManager_OnMessage);
			otDataManager.OnReturnHQI -= new OnReturnHQIHandler(DataManager_OnReturnHQI);
			otDataManager.OnAccountError -= new OnAccountErrorHandler(DataManager_OnAccountError);
			otDataManager = new DummyFeeder();
			otDataManager_OnStatusChanged(EDFStatus.notFound);
		}

		/// <summary>
		/// Trial load for the WT feeder type. It stores the bytes for LoadFeeders only if loading
		/// and casting do not throw.
		/// </summary>
		internal void CheckWTFeederStream(byte[] bWTStream)
		{
			Assembly aWT = Assembly.Load(bWTStream);
			IDataFeed dfmFeederTest = (IDataFeed)aWT.CreateInstance("BrareNex.DataFeed.WTFeeder");
			abWTStream = bWTStream;
		}

		/// <summary>
		/// Creates BrareNex.DataFeed.WTFeeder and wires the same events as the OT feeder. It then
		/// reports disconnected so the status display updates.
		/// </summary>
		internal void LoadYahooFeeder(byte[] bWTStream)
		{
			Assembly aWT = Assembly.Load(bWTStream);
			wtDataManager = (IDataFeed)aWT.CreateInstance("BrareNex.DataFeed.WTFeeder");
			wtDataManager.OnHistoryReceived += new OnHistoryReceivedHandler(DataManager_OnHistoryReceived);
			wtDataManager.OnProcess += new OnProcessHandler(DataManager_OnProcess);
			wtDataManager.OnTickReceived += new OnTickReceivedHandler(wtDataManager_OnTickReceived);
			wtDataManager.OnStatusChanged += new OnStatusChangedHandler(wtDataManager_OnStatusChanged);
			wtDataManager.OnBusyChanged += new OnBusyChangedHandler(wtDataManager_OnBusyChanged);
			wtDataManager.OnTaskStarted += new OnTaskStartedHandler(wtDataManager_OnTaskStarted);
			wtDataManager.OnTaskFinished += new OnTaskFinishedHandler(wtDataManager_OnTaskFinished);
			wtDataManager.OnLostConnection += new EventHandler(wtDataManager_OnLostConnection);
			wtDataManager.OnGotConnection += new EventHandler(wtDataManager_OnGotConnection);
			wtDataManager.OnHistoryDataError += new OnDataErrorHandlerDC(DataManager_OnHistoryDataError);
			wtDataManager.OnRealTimeDataError += new OnDataErrorHandler(DataManager_OnRealTimeDataError);
			wtDataManager.OnUpdatePeriodsBack += new OnUpdatePeriodsBackHandler(DataManager_OnUpdatePeriodsBack);
			wtDataManager.OnMessage += new OnMessageHandler(DataManager_OnMessage);
			wtDataManager.OnReturnHQI += new OnReturnHQIHandler(DataManager_OnReturnHQI);
			wtDataManager.OnAccountError += new OnAccountErrorHandler(DataManager_OnAccountError);
			wtDataManager.Config = MainForm.AppConfig;

			wtDataManager_OnStatusChanged(EDFStatus.disconnected);
		}

		/// <summary>
		/// Unhooks the handlers subscribed in LoadYahooFeeder, then swaps in a DummyFeeder before
		/// reporting notFound.
		/// </summary>
		internal void DisconnectWT()
		{
			wtDataManager.OnHistoryReceived -= new OnHistoryReceivedHandler(DataManager_OnHistoryReceived);
			wtDataManager.OnProcess -= new OnProcessHandler(DataManager_OnProcess);
			wtDataManager.OnTickReceived -= new OnTickReceivedHandler(wtDataManager_OnTickReceived);
			wtDataManager.OnStatusChanged -= new OnStatusChangedHandler(wtDataManager_OnStatusChanged);
			wtDataManager.OnBusyChanged -= new OnBusyChangedHandler(wtDataManager_OnBusyChanged);
			wtDataManager.OnTaskStarted -= new OnTaskStartedHandler(wtDataManager_OnTaskStarted);
			wtDataManager.OnTaskFinished -= new OnTaskFinishedHandler(wtDataManager_OnTaskFinished);
			wtDataManager.OnLostConnection -= new EventHandler(wtDataManager_OnLostConnection);
			wtDataManager.OnGotConnection -= new EventHandler(wtDataManager_OnGotConnection);
			wtDataManager.OnHistoryDataError -= new OnDataErrorHandlerDC(DataManager_OnHistoryDataError);
			wtDataManager.OnRealTimeDataError -= new OnDataErrorHandler(DataManager_OnRealTimeDataError);
			wtDataManager.OnUpdatePeriodsBack -= new OnUpdatePeriodsBackHandler(DataManager_OnUpdatePeriodsBack);
			wtDataManager.OnMessage -= new OnMessageHandler(DataManager_OnMessage);
			wtDataManager.OnReturnHQI -= new OnReturnHQIHandler(DataManager_OnReturnHQI);
			wtDataManager.OnAccountError -= new OnAccountErrorHandler(DataManager_OnAccountError);
			wtDataManager = new DummyFeeder();
			wtDataManager_OnStatusChanged(EDFStatus.notFound);
		}

		/// <summary>
		/// Trial load for the IQ feeder type; the bytes are kept only if loading and casting
		/// succeed.
		/// </summary>
		internal void CheckIQFeederStream(byte[] bIQStream)
		{
			Assembly aIQ = Assembly.Load(bIQStream);
			IDataFeed dfmFeederTest = (IDataFeed)aIQ.CreateInstance("BrareNex.DataFeed.IQFeeder");

			abIQStream = bIQStream;
		}

		/// <summary>
		/// When FeedersHelper.IsIQFeedIQ32 is true, the local DLL copy is refreshed before the
		/// assembly loads. The flag also picks the type: IQFeederX when false, IQFeeder when true.
		/// If the IQ software is not installed, CoreObject receives the notFound status value and
		/// notFound is reported; otherwise the feeder reports disconnected.
		/// </summary>
		internal void LoadIQFeeder(byte[] bIQStream)
		{
			if (FeedersHelper.IsIQFeedIQ32 == true)
			{
				CheckIQ32DLLVersion();
			}
			
			Assembly aIQ = Assembly.Load(bIQStream);
			iqDataManager = (IDataFeed)aIQ.CreateInstance(FeedersHelper.IsIQFeedIQ32 == false ? "BrareNex.DataFeed.IQFeederX" : "BrareNex.DataFeed.IQFeeder");
			iqDataManager.OnHistoryReceived += new OnHistoryReceivedHandler(DataManager_OnHistoryReceived);
			iqDataManager.OnProcess += new OnProcessHandler(DataManager_OnProcess);
			iqDataManager.OnStatusChanged += new OnStatusChangedHandler(iqDataManager_OnStatusChanged);
			iqDataManager.OnTickReceived += new OnTickReceivedHandler(iqDataManager_OnTickReceived);
			iqDataManager.OnBusyChanged += new OnBusyChangedHandler(iqDataManager_OnBusyChanged);
			iqDataManager.OnTaskStarted += new OnTaskStartedHandler(iqDataManager_OnTaskStarted);
			iqDataManager.OnTaskFinished += new OnTaskFinishedHandler(iqDataManager_OnTaskFinished);
			iqDataManager.OnLostConnection += new EventHandler(iqDataManager_OnLostConnection);
			iqDataManager.OnGotConnection += new EventHandler(iqDataManager_OnGotConnection);
			iqDataManager.OnHistoryDataError += new OnDataErrorHandlerDC(DataManager_OnHistoryDataError);
			iqDataManager.OnRealTimeDataError += new OnDataErrorHandler(DataManager_OnRealTimeDataError);
			iqDataManager.OnUpdatePeriodsBack += new OnUpdatePeriodsBackHandler(DataManager_OnUpdatePeriodsBack);
			iqDataManager.OnMessage += new OnMessageHandler(DataManager_OnMessage);
			iqDataManager.OnReturnHQI += new OnReturnHQIHandler(DataManager_OnReturnHQI);
			iqDataManager.OnAccountError += new OnAccountErrorHandler(DataManager_OnAccountError);
			iqDataManager.Config = MainForm.AppConfig;
			if (!FeedersHelper.IsIQFeedInstalled)
			{
				iqDataManager.CoreObject = EDFStatus.notFound;
				iqDataManager_OnStatusChanged(EDFStatus.notFound);
			}
			else iqDataManager_OnStatusChanged(EDFStatus.disconnected);
		}

		/// <summary>
		/// Swaps in the DummyFeeder before reporting notFound. iqDataManager_OnStatusChanged reads
		/// iqDataManager.Status, so it sees the placeholder and not the feeder being removed.
		/// </summary>
		internal void DisconnectIQ()
		{
			iqDataManager.OnHistoryReceived -= new OnHistoryReceivedHandler(DataManager_OnHistoryReceived);
			iqDataManager.OnProcess -= new OnProcessHandler(DataManager_OnProcess);
			iqDataManager.OnStatusChanged -= new OnStatusChangedHandler(iqDataManager_OnStatusChanged);
			iqDataManager.OnTickReceived -= new OnTickReceivedHandler(iqDataManager_OnTickReceived);
			iqDataManager.OnBusyChanged -= new OnBusyChangedHandler(iqDataManager_OnBusyChanged);
			iqDataManager.OnTaskStarted -= new OnTaskStartedHandler(iqDataManager_OnTaskStarted);
			iqDataManager.OnTaskFinished -= new OnTaskFinishedHandler(iqDataManager_OnTaskFinished);
			iqDataManager.OnLostConnection -= new EventHandler(iqDataManager_OnLostConnection);
			iqDataManager.OnGotConnection -= new EventHandler(iqDataManager_OnGotConnection);
			iqDataManager.OnHistoryDataError -= new OnDataErrorHandlerDC(DataManager_OnHistoryDataError);
			iqDataManager.OnRealTimeDataError -= new OnDataErrorHandler(DataManager_OnRealTimeDataError);
			iqDataManager.OnUpdatePeriodsBack -= new OnUpdatePeriodsBackHandler(DataManager_OnUpdatePeriodsBack);
			iqDataManager.OnMessage -= new OnMessageHandler(DataManager_OnMessage);
			iqDataManager.OnReturnHQI -= new OnReturnHQIHandler(DataManager_OnReturnHQI);
			iqDataManager.OnAccountError -= new OnAccountErrorHandler(DataManager_OnAccountError);
			iqDataManager = new DummyFeeder();
			iqDataManager_OnStatusChanged(EDFStatus.notFound);
		}
		#endregion

		/// <summary>
		/// Until StartTicker replaces it, this timer has no Elapsed handler and is not started.
		/// </summary>
		private System.Timers.Timer tProcessor = new System.Timers.Timer();  

		/// <summary>
		/// Registered managers in round-robin order. iIQMCount mirrors this list's Count; AddIQM
		/// and RemoveIQM keep the two in step under the lock.
		/// </summary>
		private List<SimpleDataManager> lIQFeedManagers = new List<SimpleDataManager>();   
		/// <summary>
		/// Written from feeder event threads and drained on the timer pass. Enqueue and dequeue
		/// each take a lock on the queue itself.
		/// </summary>
		private readonly Queue<DataErrorItem> qErrorMessages = new Queue<DataErrorItem>();


		/// <summary>
		/// Reconnect attempts left for each feeder. The value -1 means no loss since the last
		/// successful connection. The first loss sets it to ReconnectTries and each later loss
		/// subtracts one; retries are scheduled only while it stays above 0. Example: with
		/// ReconnectTries 3, successive losses give 3, 2, 1, 0, so three retries are scheduled.
		/// </summary>
		private int iIQReconnect = -1;
		private int iIBReconnect = -1;
		private int iWTReconnect = -1;
		private int iOTReconnect = -1;

		/// <summary>
		/// Counts all registered managers, whatever feeder they use; every feeder's round-robin
		/// scan uses it.
		/// </summary>
		private int iIQMCount = 0;
		/// <summary>
		/// Index of the manager most recently given a task on each feeder. Starting at -1 makes the
		/// first scan begin at index 0.
		/// </summary>
		private int iIQCurrent = -1;
		private int iIBCurrent = -1;
		private int iWTCurrent = -1;
		private int iOTCurrent = -1;


		/// <summary>
		/// Each feeder's history task in progress. A non-null value stops new tasks from being
		/// given to that feeder. It is cleared when the feeder stops being busy, loses its
		/// connection, returns the task, or the task is cancelled.
		/// </summary>
		private HistoryQueueItem hqiWTCurrent = null;
		private HistoryQueueItem hqiIQCurrent = null;
		private HistoryQueueItem hqiIBCurrent = null;
		private HistoryQueueItem hqiOTCurrent = null;


		private IDataFeed wtDataManager = null;
		private IDataFeed iqDataManager = null;
		private IDataFeed ibDataManager = null;
		private IDataFeed otDataManager = null;

		/// <summary>
		/// Time of each feeder's last lost connection, which is where the reconnect countdown
		/// starts.
		/// </summary>
		private DateTime dtIQFeed = DateTime.Now;
		private DateTime dtIBFeed = DateTime.Now;
		private DateTime dtWTFeed = DateTime.Now;
		private DateTime dtOTFeed = DateTime.Now;

		/// <summary>
		/// Global gate for automatic connects, used by CheckNeedConnect and AddFeederReference.
		/// </summary>
		private bool bAllowConect = true;

		/// <summary>
		/// bSilentMode makes DataManager_OnProcess drop progress reports; PauseProcessor sets it
		/// and ResumeProcessor clears it.
		/// </summary>
		internal bool bSilentMode = false;
		internal bool bStopped = false;
		internal bool bNeedUpdateState = false;

		/// <summary>
		/// While this flag is set, the next IQ status change that finds the feeder online
		/// disconnects it. AddFeederReference for IQ clears the flag.
		/// </summary>
		private bool bIQDisconnect = false;
		/// <summary>
		/// Set while a feeder waits out ReconnectInterval after a loss. CheckNeedReconnect clears
		/// it when the wait is over.
		/// </summary>
		private bool bIQReconnect = false;
		private bool bIBReconnect = false;
		private bool bWTReconnect = false;
		private bool bOTReconnect = false;


		/// <summary>
		/// Net count of AddFeederReference minus RemoveFeederReference calls for each feeder. A
		/// non-zero count lets CheckNeedConnect connect that feeder.
		/// </summary>
		private int iIQReferences = 0;
		private int iIBReferences = 0;
		private int iWTReferences = 0;
		private int iOTReferences = 0;
		
		
		/// <summary>
		/// A feeder is connected only when four conditions hold: connects are globally allowed, the
		/// feeder itself allows a reconnect, it has references, and it is disconnected.
		/// CheckNeedReconnect sets AllowReconnect back to true once the delay has passed.
		/// </summary>
		private void CheckNeedConnect()
		{
			if (bAllowConect && iqDataManager.AllowReconnect && iIQReferences != 0 && iqDataManager.Status == EDFStatus.disconnected)
				iqDataManager.Connect();
			if (bAllowConect && ibDataManager.AllowReconnect && iIBReferences != 0 && ibDataManager.Status == EDFStatus.disconnected)
				ibDataManager.Connect();
			if (bAllowConect && wtDataManager.AllowReconnect && iWTReferences != 0 && wtDataManager.Status == EDFStatus.disconnected)
				wtDataManager.Connect();
			if (bAllowConect && otDataManager.AllowReconnect && iOTReferences != 0 && otDataManager.Status == EDFStatus.disconnected)
				otDataManager.Connect();
		}



		/// <summary>
		/// TryStLock makes the pass skip this work instead of blocking when another thread holds
		/// the shared lock. The lock is released in the finally block on every path.
		/// </summary>
		private void CheckNeedDownloadHistory()
		{
			if (!SimpleDataManager.TryStLock())
				return;
			bool bIsThere = false;
			try
			{
				// Each feeder gets at most one new task per call, and only while its slot is empty
				// and it is online.
				if (IQFeedInitialized && hqiIQCurrent == null && iqDataManager.Status == EDFStatus.online)
				{
					// j = (i + current) % count with i running from 1 to count visits every
					// manager once, starting just after the one served last. Example: count 3 and
					// current 1 give j = 2, 0, 1. Setting i to count ends the scan at the first
					// task found. With no managers the loop body never runs, so no modulo by zero
					// happens.
					for (int i = 1; i <= iIQMCount; i++)
					{
						int j = (i + iIQCurrent) % iIQMCount;

						SimpleDataManager iqmCurrent = lIQFeedManagers[j];
						// Assigned on every step, so the slot is left null when no manager has a
						// task.
						hqiIQCurrent = iqmCurrent.GetIQFeedTask();

						if (hqiIQCurrent != null)
						{
							bIsThere = true;
							iIQCurrent = j;
							i = iIQMCount;
							iqDataManager.StartReceivingHistory(hqiIQCurrent.Ticker, hqiIQCurrent.sGUID, hqiIQCurrent.PeriodsBack, hqiIQCurrent.CycleBase, iqmCurrent.EndOfHistory);
						}
					}
				}

				if (IBFeedInitialized && hqiIBCurrent == null && ibDataManager.Status == EDFStatus.online)
				{
					for (int i = 1; i <= iIQMCount; i++)
					{
						int j = (i + iIBCurrent) % iIQMCount;

						SimpleDataManager iqmCurrent = lIQFeedManagers[j];
						hqiIBCurrent = iqmCurrent.GetIBFeedTask();

						if (hqiIBCurrent != null)
						{
							bIsThere = true;
							iIBCurrent = j;
							i = iIQMCount;
							ibDataManager.StartReceivingHistory(hqiIBCurrent.Ticker, hqiIBCurrent.sGUID, hqiIBCurrent.PeriodsBack, hqiIBCurrent.CycleBase, iqmCurrent.EndOfHistory);
						}
					}
				}

				if (WTFeedInitialized && hqiWTCurrent == null && wtDataManager.Status == EDFStatus.online)
				{
					// The scan also stops if the WT feeder leaves the online state part-way
					// through.
					for (int i = 1; i <= iIQMCount && wtDataManager.Status == EDFStatus.online; i++)
					{
						int j = (i + iWTCurrent) % iIQMCount;

						SimpleDataManager iqmCurrent = lIQFeedManagers[j];
						hqiWTCurrent = iqmCurrent.GetWTFeedTask();

						if (hqiWTCurrent != null)
						{
							bIsThere = true;
							// A task with an empty symbol is reported as a historical error and
							// dropped from the slot. The scan then moves on to the next manager,
							// and bIsThere stays true.
							if (hqiWTCurrent.Ticker.Length == 0)
							{
								SimpleDataManager.StDataFeederError(hqiWTCurrent.Ticker, EDataFeed.WTFeeder, true, "Empty feeder symbol.");

								hqiWTCurrent = null;
							}
							else
							{
								iWTCurrent = j;
								i = iIQMCount;
								wtDataManager.StartReceivingHistory(hqiWTCurrent.Ticker, hqiWTCurrent.sGUID, hqiWTCurrent.PeriodsBack, hqiWTCurrent.CycleBase, iqmCurrent.EndOfHistory);
							}
						}
					}
				}

				if (OTFeedInitialized && hqiOTCurrent == null && otDataManager.Status == EDFStatus.online)
				{
					for (int i = 1; i <= iIQMCount; i++)
					{
						int j = (i + iOTCurrent) % iIQMCount;

						SimpleDataManager iqmCurrent = lIQFeedManagers[j];
						hqiOTCurrent = iqmCurrent.GetOTFeedTask();

						if (hqiOTCurrent != null)
						{
							bIsThere = true;
							iOTCurrent = j;
							i = iIQMCount;
							otDataManager.StartReceivingHistory(hqiOTCurrent.Ticker, hqiOTCurrent.sGUID, hqiOTCurrent.PeriodsBack, hqiOTCurrent.CycleBase, iqmCurrent.EndOfHistory);
						}
					}
				}

				// Managers refresh their messages only when this call handed out at least one task
				// or reported an empty symbol.
				for (int i = 0; i < lIQFeedManagers.Count && bIsThere; i++)
				{
					lIQFeedManagers[i].UpdateMessage();
				}
			}
			finally
			{
				SimpleDataManager.StUnlock();
			}
		}
		

		/// <summary>
		/// For each feeder waiting to reconnect, compares the seconds since the loss with
		/// ReconnectInterval. Once the interval has passed, it clears the wait, blanks the status
		/// text and sets AllowReconnect, so the next CheckNeedConnect connects the feeder.
		/// Otherwise it shows the seconds left. Example: interval 30 and 12.7 s elapsed show ":18",
		/// because the elapsed time is truncated to 12.
		/// </summary>
		private void CheckNeedReconnect()
		{
			if (bIQReconnect)
			{
				DateTime dtNow = DateTime.Now;
				TimeSpan ts = dtNow.Subtract(dtIQFeed);
				if (ts.TotalSeconds >= (long)MainForm.AppConfig.ReconnectInterval)
				{
					bIQReconnect = false;
					MainForm.Instance.SetIQStatusText("");
					iqDataManager.AllowReconnect = true;
				}
				else MainForm.Instance.SetIQStatusText(":"+((long)MainForm.AppConfig.ReconnectInterval-(long)DateTime.Now.Subtract(dtIQFeed).TotalSeconds).ToString());
			}
			else MainForm.Instance.SetIQStatusText("");

			if (bIBReconnect)
			{
				DateTime dtNow = DateTime.Now;
				TimeSpan ts = dtNow.Subtract(dtIBFeed);
				if (ts.TotalSeconds >= (long)MainForm.AppConfig.ReconnectInterval)
				{
					bIBReconnect = false;
					MainForm.Instance.SetIBStatusText("");
					ibDataManager.AllowReconnect = true;
				}
				else MainForm.Instance.SetIBStatusText(":" + ((long)MainForm.AppConfig.ReconnectInterval - (long)DateTime.Now.Subtract(dtIBFeed).TotalSeconds).ToString());
			}
			else MainForm.Instance.SetIBStatusText("");

			if (bWTReconnect)
			{
				DateTime dtNow = DateTime.Now;
				TimeSpan ts = dtNow.Subtract(dtWTFeed);
				if (ts.TotalSeconds >= (long)MainForm.AppConfig.ReconnectInterval)
				{
					bWTReconnect = false;
					MainForm.Instance.SetYStatusText("");
					wtDataManager.AllowReconnect = true;
				}
				else MainForm.Instance.SetYStatusText(":" + ((long)MainForm.AppConfig.ReconnectInterval - (long)DateTime.Now.Subtract(dtWTFeed).TotalSeconds).ToString());
			}
			else MainForm.Instance.SetYStatusText("");

			if (bOTReconnect)
			{
				DateTime dtNow = DateTime.Now;
				TimeSpan ts = dtNow.Subtract(dtOTFeed);
				if (ts.TotalSeconds >= (long)MainForm.AppConfig.ReconnectInterval)
				{
					bOTReconnect = false;
					MainForm.Instance.SetOTStatusText("");
					otDataManager.AllowReconnect = true;
				}
				else MainForm.Instance.SetOTStatusText(":" + ((long)MainForm.AppConfig.ReconnectInterval - (long)DateTime.Now.Subtract(dtOTFeed).TotalSeconds).ToString());
			}
			else MainForm.Instance.SetOTStatusText("");
		}
		

		/// <summary>
		/// Disabling the timer stops further ticks, but a pass already running finishes. No lock is
		/// taken here.
		/// </summary>
		internal void PauseProcessor()
		{
			bSilentMode = true;
			tProcessor.Enabled = false;
		}

		/// <summary>
		/// Taking the lock makes resuming wait for any pass that holds it. bSilentMode is cleared
		/// in the finally block, so progress reports resume even if enabling the timer throws.
		/// </summary>
		internal void ResumeProcessor()
		{
			SimpleDataManager.StLock();
			try
			{
				tProcessor.Enabled = true;
			}
			finally
			{
				bSilentMode = false;
				SimpleDataManager.StUnlock();
			}
		}

		
		/// <summary>
		/// Detaches its own handler for the length of the pass, so ticks that arrive meanwhile find
		/// no handler and are dropped instead of overlapping this pass. The pass runs these steps
		/// in order: connect, hand out tasks, forward queued errors and hand out tasks again
		/// including sync tasks, then update reconnect countdowns.
		/// </summary>
		private void tProcessor_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			tProcessor.Elapsed -= new System.Timers.ElapsedEventHandler(tProcessor_Elapsed);
			try
			{
				CheckNeedConnect();

				CheckNeedDownloadHistory();
            

				if (SimpleDataManager.TryStLock())
				{
					bool bIsThere = false;
					try
					{
						// Errors are forwarded in arrival order while the shared lock is held.
						while (qErrorMessages.Count > 0)
						{
							DataErrorItem ei;
							lock (qErrorMessages) ei = qErrorMessages.Dequeue();
							SimpleDataManager.StDataFeederError(ei.Symbol, ei.DataFeeder, ei.IsHistorical, ei.ErrorMessage);
						}

						if (IQFeedInitialized && hqiIQCurrent == null && iqDataManager.Status == EDFStatus.online)
						{
							for (int i = 1; i <= iIQMCount; i++)
							{
								int j = (i + iIQCurrent) % iIQMCount;

								SimpleDataManager iqmCurrent = lIQFeedManagers[j];
								hqiIQCurrent = iqmCurrent.GetIQFeedTask();
								// IQ and IB fall back to a sync task when a manager has no plain
								// feed task. The WT and OT scans in this pass ask only for feed
								// tasks.
								if (hqiIQCurrent == null)
									hqiIQCurrent = iqmCurrent.GetSyncTask(EDataFeed.IQFeeder);
								if (hqiIQCurrent != null)
								{
									bIsThere = true;
									iIQCurrent = j;
									i = iIQMCount;
									iqDataManager.StartReceivingHistory(hqiIQCurrent.Ticker, hqiIQCurrent.sGUID, hqiIQCurrent.PeriodsBack, hqiIQCurrent.CycleBase, iqmCurrent.EndOfHistory);
								}
							}
						}

						if (IBFeedInitialized && hqiIBCurrent == null && ibDataManager.Status == EDFStatus.online)
						{
							for (int i = 1; i <= iIQMCount; i++)
							{
								int j = (i + iIBCurrent) % iIQMCount;

								SimpleDataManager iqmCurrent = lIQFeedManagers[j];
								hqiIBCurrent = iqmCurrent.GetIBFeedTask();
								if (hqiIBCurrent == null)
									hqiIBCurrent = iqmCurrent.GetSyncTask(EDataFeed.IBFeeder);
								if (hqiIBCurrent != null)
								{
									bIsThere = true;
									iIBCurrent = j;
									i = iIQMCount;

									ibDataManager.StartReceivingHistory(hqiIBCurrent.Ticker, hqiIBCurrent.sGUID, hqiIBCurrent.PeriodsBack, hqiIBCurrent.CycleBase, iqmCurrent.EndOfHistory);
								}
							}
						}

						if (WTFeedInitialized && hqiWTCurrent == null && wtDataManager.Status == EDFStatus.online)
						{
							for (int i = 1; i <= iIQMCount && wtDataManager.Status == EDFStatus.online; i++)
							{
								int j = (i + iWTCurrent) % iIQMCount;

								SimpleDataManager iqmCurrent = lIQFeedManagers[j];
								hqiWTCurrent = iqmCurrent.GetWTFeedTask();

								if (hqiWTCurrent != null)
								{
									bIsThere = true;
									if (hqiWTCurrent.Ticker.Length == 0)
									{
										SimpleDataManager.StDataFeederError(hqiWTCurrent.Ticker, EDataFeed.WTFeeder, true, "Empty feeder symbol.");

										hqiWTCurrent = null;
									}
									else
									{
										iWTCurrent = j;
										i = iIQMCount;
										wtDataManager.StartReceivingHistory(hqiWTCurrent.Ticker, hqiWTCurrent.sGUID, hqiWTCurrent.PeriodsBack, hqiWTCurrent.CycleBase, iqmCurrent.EndOfHistory);
									}
								}
							}
						}

						if (OTFeedInitialized && hqiOTCurrent == null && otDataManager.Status == EDFStatus.online)
						{
							for (int i = 1; i <= iIQMCount; i++)
							{
								int j = (i + iOTCurrent) % iIQMCount;

								SimpleDataManager iqmCurrent = lIQFeedManagers[j];
								hqiOTCurrent = iqmCurrent.GetOTFeedTask();

								if (hqiOTCurrent != null)
								{
									bIsThere = true;
									iOTCurrent = j;
									i = iIQMCount;
									otDataManager.StartReceivingHistory(hqiOTCurrent.Ticker, hqiOTCurrent.sGUID, hqiOTCurrent.PeriodsBack, hqiOTCurrent.CycleBase, iqmCurrent.EndOfHistory);
								}
							}
						}

						for (int i = 0; i < lIQFeedManagers.Count && bIsThere; i++)
						{
							lIQFeedManagers[i].UpdateMessage();
						}
					}
					finally
					{
						SimpleDataManager.StUnlock();
					}
				}

				CheckNeedReconnect();
			}
			finally
			{
				// Hooked again even when a step above throws, so the next tick runs a new pass.
				tProcessor.Elapsed += new System.Timers.ElapsedEventHandler(tProcessor_Elapsed);
			}

			// Set after each pass that ends without an exception; nothing in this class reads it.
			bStopped = true;
		}


		#region SimpleDataManager Controls

		/// <summary>
		/// First invalidates feeder state through SimpleDataManager. Then, under the lock, it
		/// restarts ticks for every manager whose current real-time feed is the given feeder and
		/// that has a symbol for it. Each subscription's exception is swallowed, so one failure
		/// does not stop the managers after it.
		/// </summary>
		public void InvalidateIQMsStatus(EDataFeed eDFeeder)
		{
			SimpleDataManager.StInvalidateDataFeeders();

			SimpleDataManager.StLock();
			switch (eDFeeder)
			{
				case EDataFeed.WTFeeder:
					foreach (SimpleDataManager iqm in lIQFeedManagers)
					{
						try
						{
							if ((wtDataManager != null) && (iqm.WTTickSymbol != "") && (iqm.CurrentRTDataFeed == EDataFeed.WTFeeder)) wtDataManager.StartReceivingTicks(iqm.Ticker, iqm.GUID);
						}
						catch
						{ }

					}
					break;
				case EDataFeed.IQFeeder:
					foreach (SimpleDataManager iqm in lIQFeedManagers)
					{
						try
						{
							if ((iqDataManager != null) && (iqm.IQTickSymbol != "") && (iqm.CurrentRTDataFeed == EDataFeed.IQFeeder)) iqDataManager.StartReceivingTicks(iqm.Ticker, iqm.GUID);
						}
						catch
						{ }

					}
					break;
				case EDataFeed.IBFeeder:
					foreach (SimpleDataManager iqm in lIQFeedManagers)
					{
						try
						{
							if ((ibDataManager != null) && (iqm.IBTickSymbol != "") & (iqm.CurrentRTDataFeed == EDataFeed.IBFeeder)) ibDataManager.StartReceivingTicks(iqm.Ticker, iqm.GUID);
						}
						catch
						{ }

					}
					break;
				case EDataFeed.OTFeeder:
					foreach (SimpleDataManager iqm in lIQFeedManagers)
					{
						try
						{
							if ((otDataManager != null) && (iqm.OTTickSymbol != "") & (iqm.CurrentRTDataFeed == EDataFeed.OTFeeder)) otDataManager.StartReceivingTicks(iqm.Ticker, iqm.GUID);
						}
						catch
						{ }

					}
					break;
			}

			SimpleDataManager.StUnlock();

		}

		/// <summary>
		/// The Contains check adds a manager to the list and to iIQMCount once only. Starting ticks
		/// on its current feeder and applying session settings still happen on every call.
		/// </summary>
		public void AddIQM(SimpleDataManager IQM)
		{
			SimpleDataManager.StLock();
			try
			{
				if (!lIQFeedManagers.Contains(IQM))
				{
					lIQFeedManagers.Add(IQM);
					iIQMCount++;
				}

				switch (IQM.CurrentRTDataFeed)
				{
					case EDataFeed.IBFeeder:
						if ((ibDataManager != null) && (IQM.IBTickSymbol != ""))
							ibDataManager.StartReceivingTicks(IQM.Ticker, IQM.GUID);
						break;
					case EDataFeed.IQFeeder:
						if ((iqDataManager != null) && (IQM.IQTickSymbol != ""))
							iqDataManager.StartReceivingTicks(IQM.Ticker, IQM.GUID);
						break;
					case EDataFeed.OTFeeder:
						if ((otDataManager != null) && (IQM.OTTickSymbol != ""))
							otDataManager.StartReceivingTicks(IQM.Ticker, IQM.GUID);
						break;
					case EDataFeed.WTFeeder:
						if ((wtDataManager != null) && (IQM.WTTickSymbol != ""))
							wtDataManager.StartReceivingTicks(IQM.Ticker, IQM.GUID);
						break;
				}

				UpdateWithSdmSettings(IQM);
			}
			finally
			{
				SimpleDataManager.StUnlock();
			}
		}

		/// <summary>
		/// Managers are matched by GUID, not by reference, and only the first match is removed.
		/// Ticks are stopped on its current feeder, except IB when the manager's real-time state is
		/// Error. The feeder reference is released even when no manager matched.
		/// </summary>
		public void RemoveIQM(SimpleDataManager IQM)
		{
			SimpleDataManager.StLock();
			try
			{
				for (int i = 0; i < lIQFeedManagers.Count; i++)
				{
					SimpleDataManager iqmc = lIQFeedManagers[i];
					if (iqmc.GUID == IQM.GUID)
					{
						lIQFeedManagers.RemoveAt(i);
						iIQMCount--;

						switch (IQM.CurrentRTDataFeed)
						{
							case EDataFeed.IBFeeder:
								if(IQM.RTState != ChartState.Error)
								ibDataManager.StopReceivingTicks(IQM.Ticker, IQM.GUID);
								break;
							case EDataFeed.IQFeeder:
								iqDataManager.StopReceivingTicks(IQM.Ticker, IQM.GUID);
								break;
							case EDataFeed.OTFeeder:
								otDataManager.StopReceivingTicks(IQM.Ticker, IQM.GUID);
								break;
							case EDataFeed.WTFeeder:
								wtDataManager.StopReceivingTicks(IQM.Ticker, IQM.GUID);
								break;
						}
						break;
					}
				}
				RemoveFeederReference(IQM.CurrentRTDataFeed);
			}
			finally
			{
				SimpleDataManager.StUnlock();
			}
		}

		/// <summary>
		/// Attaches the manager's GUID and sessions to the feeder's watch-list entry for its
		/// symbol. Custom sessions are used when UseCustomSessions is set. This applies only to IB
		/// and IQ, and only when the symbol is already watched; other feeds change nothing.
		/// </summary>
		public void UpdateWithSdmSettings(SimpleDataManager IQM)
		{
			SimpleDataManager.StLock();
			try
			{
				switch (IQM.CurrentRTDataFeed)
				{
					case EDataFeed.IBFeeder:
						if ((ibDataManager != null) && (IQM.IBTickSymbol != "") && ibDataManager.WatchList.ContainsKey(IQM.IBTickSymbol))
							ibDataManager.WatchList[IQM.IBTickSymbol].AddChart(IQM.GUID, IQM.UseCustomSessions ? IQM.CustomSessions : IQM.Sessions);
						break;
					case EDataFeed.IQFeeder:
						if ((iqDataManager != null) && (IQM.IQTickSymbol != "") && iqDataManager.WatchList.ContainsKey(IQM.IQTickSymbol))
							iqDataManager.WatchList[IQM.IQTickSymbol].AddChart(IQM.GUID, IQM.UseCustomSessions ? IQM.CustomSessions : IQM.Sessions);
						break;
					case EDataFeed.OTFeeder:
						break;
				}
			}
			finally
			{
				SimpleDataManager.StUnlock();
			}
		}

		/// <summary>
		/// Passes the ticker straight to the chosen feeder without taking the shared lock.
		/// </summary>
		public void ResetTicker(TickerWrapper ticker, EDataFeed eDataFeed)
		{
			switch (eDataFeed)
			{
				case EDataFeed.IBFeeder:
					ibDataManager.ResetReceivingTicks(ticker);
					break;
				case EDataFeed.IQFeeder:
					iqDataManager.ResetReceivingTicks(ticker);
					break;
				case EDataFeed.WTFeeder:
					wtDataManager.ResetReceivingTicks(ticker);
					break;
				case EDataFeed.OTFeeder:
					otDataManager.ResetReceivingTicks(ticker);
					break;
			}
		}

		/// <summary>
		/// Adding an IQ reference cancels any pending IQ disconnect under disconnectMonitor, so a
		/// later online status will not drop the connection. Each case connects at once when
		/// allowed and disconnected; unlike CheckNeedConnect, it ignores the feeder's
		/// AllowReconnect.
		/// </summary>
		internal void AddFeederReference(EDataFeed df)
		{
			switch (df)
			{
				case EDataFeed.IQFeeder:
					lock(disconnectMonitor)
						bIQDisconnect = false;
					iIQReferences++;
					if (bAllowConect && iIQReferences != 0 && iqDataManager.Status == EDFStatus.disconnected) iqDataManager.Connect();
					break;
				case EDataFeed.IBFeeder:
					iIBReferences++;
					if (bAllowConect && iIBReferences != 0 && ibDataManager.Status == EDFStatus.disconnected) ibDataManager.Connect();
					break;
				case EDataFeed.OTFeeder:
					iOTReferences++;
					if (bAllowConect && iOTReferences != 0 && otDataManager.Status == EDFStatus.disconnected) otDataManager.Connect();
					break;
				case EDataFeed.WTFeeder:
					iWTReferences++;
					if (bAllowConect && iWTReferences != 0 && wtDataManager.Status == EDFStatus.disconnected) wtDataManager.Connect();
					break;
			}
		}

		/// <summary>
		/// Only decrements the count. A feeder left with no references is not disconnected here;
		/// CheckNeedConnect just stops reconnecting it.
		/// </summary>
		internal void RemoveFeederReference(EDataFeed df)
		{
			switch (df)
			{
				case EDataFeed.IQFeeder:
					iIQReferences--;
					break;
				case EDataFeed.WTFeeder:
					iWTReferences--;
					break;
				case EDataFeed.IBFeeder:
					iIBReferences--;
					break;
				case EDataFeed.OTFeeder:
					iOTReferences--;
					break;
			}
		}

		/// <summary>
		/// True exactly when the feeder reports online; the WT, IB and OT properties below follow
		/// the same rule.
		/// </summary>
		public bool IQFeedInitialized
		{
			get
			{
				return (iqDataManager.Status == EDFStatus.online);
			}
		}

		public bool WTFeedInitialized
		{
			get
			{
				return (wtDataManager.Status == EDFStatus.online);
			}
		}

		public bool IBFeedInitialized
		{
			get
			{
				return (ibDataManager.Status == EDFStatus.online);
			}
		}

		public bool OTFeedInitialized
		{
			get
			{
				return (otDataManager.Status == EDFStatus.online);
			}
		}

		/// <summary>
		/// A symbol counts as watched only while its feeder is online. An unlisted feed value
		/// returns false.
		/// </summary>
		public bool IsWatched(string sSymbol, EDataFeed feeder)
		{
			switch (feeder)
			{
				case EDataFeed.IQFeeder:
					return (iqDataManager.Status == EDFStatus.online)
						   && (iqDataManager.IsWatched(sSymbol));
				case EDataFeed.IBFeeder:
					return (ibDataManager.Status == EDFStatus.online)
						   && (ibDataManager.IsWatched(sSymbol));
				case EDataFeed.OTFeeder:
					return (otDataManager.Status == EDFStatus.online)
						   && (otDataManager.IsWatched(sSymbol));
				case EDataFeed.WTFeeder:
					return (wtDataManager.Status == EDFStatus.online)
						   && (wtDataManager.IsWatched(sSymbol));
			}
			return false;
		}

		public EDFStatus IQStatus
		{
			get
			{
				return iqDataManager.Status;
			}
		}

		public EDFStatus WTStatus 
		{
			get
			{
				return wtDataManager.Status;
			}
		}

		public EDFStatus IBStatus
		{
			get
			{
				return ibDataManager.Status;
			}
		}

		public EDFStatus OTStatus
		{
			get
			{
				return otDataManager.Status;
			}
		}

		/// <summary>
		/// Same lookup that requires the feeder to be online.
		/// </summary>
		public WatchedTicker WatchedTicker(ITickerWrapper ticker, EDataFeed dfRT)
		{
			return WatchedTicker(ticker, dfRT, false);
		}

		/// <summary>
		/// bForce skips the online check. The lookup key is the ticker's symbol for the chosen
		/// feeder, and the method returns null when that symbol is not in the watch list.
		/// </summary>
		public WatchedTicker WatchedTicker(ITickerWrapper ticker, EDataFeed dfRT, bool bForce)
		{
			switch (dfRT)
			{
				case EDataFeed.IQFeeder:
					if ((bForce || (iqDataManager.Status == EDFStatus.online)) && iqDataManager.WatchList.ContainsKey(ticker.IQSymbol))
						return iqDataManager.WatchList[ticker.IQSymbol];
					break;
				case EDataFeed.IBFeeder:
					if ((bForce || (ibDataManager.Status == EDFStatus.online)) && ibDataManager.WatchList.ContainsKey(ticker.IBSymbol))
						return ibDataManager.WatchList[ticker.IBSymbol];
					break;
				case EDataFeed.OTFeeder:
					if ((bForce || (otDataManager.Status == EDFStatus.online)) && otDataManager.WatchList.ContainsKey(ticker.OTSymbol))
						return otDataManager.WatchList[ticker.OTSymbol];
					break;
				case EDataFeed.WTFeeder:
					if ((bForce || (wtDataManager.Status == EDFStatus.online) ) && wtDataManager.WatchList.ContainsKey(ticker.WTSymbol))
						return wtDataManager.WatchList[ticker.WTSymbol];
					break;
			}
			return null;
		}

		/// <summary>
		/// The task is matched by sGUID against every feeder's current slot. Each matching slot is
		/// cancelled and cleared, so the next pass can give that feeder a new task.
		/// </summary>
		public void CancelTask(HistoryQueueItem hqi)
		{

			SimpleDataManager.StLock();
			try
			{
				if ((hqiIQCurrent != null) && (hqi.sGUID == hqiIQCurrent.sGUID))
				{
					iqDataManager.CancelTask(hqiIQCurrent);
					hqiIQCurrent = null;
				}
				if ((hqiIBCurrent != null) && (hqi.sGUID == hqiIBCurrent.sGUID))
				{
					ibDataManager.CancelTask(hqiIBCurrent);
					hqiIBCurrent = null;
				}
				if ((hqiOTCurrent != null) && (hqi.sGUID == hqiOTCurrent.sGUID))
				{
					otDataManager.CancelTask(hqiOTCurrent);
					hqiOTCurrent = null;
				}
				if ((hqiWTCurrent != null) && (hqi.sGUID == hqiWTCurrent.sGUID))
				{
					wtDataManager.CancelTask(hqiWTCurrent);
					hqiWTCurrent = null;
				}

				SimpleDataManager.StUpdateStateMessage();
			}
			finally
			{
				SimpleDataManager.StUnlock();
			}
		}

		/// <summary>
		/// bStopAll also stops the timer. All four feeders are deinitialized in either case,
		/// placeholders included, and the fields keep their current objects.
		/// </summary>
		public void DeInitialize(bool bStopAll)
		{
			if (bStopAll)
			{
				tProcessor.Stop();
			}
			iqDataManager.DeInitialize();
			ibDataManager.DeInitialize();
			otDataManager.DeInitialize();
			wtDataManager.DeInitialize();
		}
		#endregion


		#region IDataFeed events

		#region OnTaskStarted
		/// <summary>
		/// Each feeder-specific task handler forwards the event with its own fixed feeder value, so
		/// SimpleDataManager can tell which feed started the task.
		/// </summary>
		private void wtDataManager_OnTaskStarted(string sGUID, string sSymbol, DataCycleBase dcb)
		{
			SimpleDataManager.StTaskStarted(sGUID, dcb, EDataFeed.WTFeeder);
			SimpleDataManager.StUpdateStateMessage();
		}

		private void otDataManager_OnTaskStarted(string sGUID, string sSymbol, DataCycleBase dcb)
		{
			SimpleDataManager.StTaskStarted(sGUID, dcb, EDataFeed.OTFeeder);
			SimpleDataManager.StUpdateStateMessage();
		}

		private void iqDataManager_OnTaskStarted(string sGUID, string sSymbol, DataCycleBase dcb)
		{
			SimpleDataManager.StTaskStarted(sGUID, dcb, EDataFeed.IQFeeder);
			SimpleDataManager.StUpdateStateMessage();
		}

		private void ibDataManager_OnTaskStarted(string sGUID, string sSymbol, DataCycleBase dcb)
		{
			SimpleDataManager.StTaskStarted(sGUID, dcb, EDataFeed.IBFeeder);
			SimpleDataManager.StUpdateStateMessage();
		}
		#endregion

		#region OnTaskFinished
		/// <summary>
		/// Finishing a task also refreshes the main form's tickers tree, since new history may have
		/// arrived.
		/// </summary>
		private void wtDataManager_OnTaskFinished(string sGUID, string sSymbol, DataCycleBase dcb)
		{
			SimpleDataManager.StTaskFinished(sGUID, dcb, EDataFeed.WTFeeder);
			SimpleDataManager.StUpdateStateMessage();
			MainForm.Instance.UpdateTickersTree();
		}

		private void iqDataManager_OnTaskFinished(string sGUID, string sSymbol, DataCycleBase dcb)
		{
			SimpleDataManager.StTaskFinished(sGUID, dcb, EDataFeed.IQFeeder);
			SimpleDataManager.StUpdateStateMessage();
			MainForm.Instance.UpdateTickersTree();
		}

		private void ibDataManager_OnTaskFinished(string sGUID, string sSymbol, DataCycleBase dcb)
		{
			SimpleDataManager.StTaskFinished(sGUID, dcb, EDataFeed.IBFeeder);
			SimpleDataManager.StUpdateStateMessage();
			MainForm.Instance.UpdateTickersTree();
		}

		private void otDataManager_OnTaskFinished(string sGUID, string sSymbol, DataCycleBase dcb)
		{
			SimpleDataManager.StTaskFinished(sGUID, dcb, EDataFeed.OTFeeder);
			SimpleDataManager.StUpdateStateMessage();
			MainForm.Instance.UpdateTickersTree();
		}
		#endregion

		#region OnLostConnection
		/// <summary>
		/// Under the lock, this reports the loss, starts the reconnect countdown from now and frees
		/// the task slot, since the running task cannot finish. It then updates the retry count
		/// described at iWTReconnect.
		/// </summary>
		private void wtDataManager_OnLostConnection(object sender, EventArgs e)
		{
			SimpleDataManager.StLock();
			try
			{
				SimpleDataManager.StFeederDisconnected(EDataFeed.WTFeeder);
				dtWTFeed = DateTime.Now;
				hqiWTCurrent = null;

				if (iWTReconnect == -1) iWTReconnect = (int)MainForm.AppConfig.ReconnectTries;
				else iWTReconnect--;
				bWTReconnect = (iWTReconnect > 0);


				// The configuration switch can turn off any scheduled reconnect.
				bWTReconnect &= MainForm.AppConfig.ReconnectOnDisconnection;
			}
			finally
			{
				SimpleDataManager.StUnlock();
			}
			// The state message is updated after the lock has been released.
			SimpleDataManager.StUpdateStateMessage();
		}

		/// <summary>
		/// A bool sender sets the reconnect flag directly. In that case ReconnectOnDisconnection is
		/// not applied and dtIQFeed is not refreshed, so the countdown runs from the last time
		/// dtIQFeed was set. Any other sender follows the same retry rules as the other feeders.
		/// </summary>
		private void iqDataManager_OnLostConnection(object sender, EventArgs e)
		{
			SimpleDataManager.StLock();
			try
			{
				hqiIQCurrent = null;

				if (iIQReconnect == -1) { iIQReconnect = (int)MainForm.AppConfig.ReconnectTries; }
				else iIQReconnect--;

				if (sender is bool)
				{
					bIQReconnect = (bool)sender;
				}
				else
				{
					bIQReconnect = (iIQReconnect > 0);
					dtIQFeed = DateTime.Now;
					bIQReconnect &= MainForm.AppConfig.ReconnectOnDisconnection;
				}
				SimpleDataManager.StFeederDisconnected(EDataFeed.IQFeeder);
			}
			finally
			{
				SimpleDataManager.StUnlock();
			}
			SimpleDataManager.StUpdateStateMessage();
		}

		/// <summary>
		/// Same loss handling as the WT feeder, applied to the IB fields.
		/// </summary>
		private void ibDataManager_OnLostConnection(object sender, EventArgs e)
		{
			SimpleDataManager.StLock();
			try
			{
				SimpleDataManager.StFeederDisconnected(EDataFeed.IBFeeder);
				dtIBFeed = DateTime.Now;
				hqiIBCurrent = null;

				if (iIBReconnect == -1)
					iIBReconnect = (int)MainForm.AppConfig.ReconnectTries;
				else iIBReconnect--;
				bIBReconnect = (iIBReconnect > 0);


				bIBReconnect &= MainForm.AppConfig.ReconnectOnDisconnection;
			}
			finally
			{
				SimpleDataManager.StUnlock();
			}
			SimpleDataManager.StUpdateStateMessage();
		}

		/// <summary>
		/// Same loss handling as the WT feeder, applied to the OT fields.
		/// </summary>
		private void otDataManager_OnLostConnection(object sender, EventArgs e)
		{
			SimpleDataManager.StLock();
			try
			{
				SimpleDataManager.StFeederDisconnected(EDataFeed.OTFeeder);
				dtOTFeed = DateTime.Now;
				hqiOTCurrent = null;

				if (iOTReconnect == -1)
					iOTReconnect = (int)MainForm.AppConfig.ReconnectTries;
				else iOTReconnect--;
				bOTReconnect = (iOTReconnect > 0);


				bOTReconnect &= MainForm.AppConfig.ReconnectOnDisconnection;
			}
			finally
			{
				SimpleDataManager.StUnlock();
			}
			SimpleDataManager.StUpdateStateMessage();
		}
		#endregion

		#region OnGotConnection
		/// <summary>
		/// Each successful connection resets the retry count to -1, so the next loss starts a fresh
		/// count, and cancels any pending reconnect wait.
		/// </summary>
		private void wtDataManager_OnGotConnection(object sender, EventArgs e)
		{
			MainForm.Instance.ShowMessage("Yahoo! Feeder", "Connection established successfully!");

			iWTReconnect = -1;
			bWTReconnect = false;
			SimpleDataManager.StUpdateStateMessage();
		}

		private void iqDataManager_OnGotConnection(object sender, EventArgs e)
		{
			MainForm.Instance.ShowMessage("IQFeeder", "Connection established successfully!");
			
			bIQReconnect = false;
			iIQReconnect = -1;
			SimpleDataManager.StUpdateStateMessage();
		}

		private void ibDataManager_OnGotConnection(object sender, EventArgs e)
		{
			MainForm.Instance.ShowMessage("IBFeeder", "Connection established successfully!");

			bIBReconnect = false;
			iIBReconnect = -1;
			SimpleDataManager.StUpdateStateMessage();
		}

		private void otDataManager_OnGotConnection(object sender, EventArgs e)
		{
			MainForm.Instance.ShowMessage("OpenTick Feeder", "Connection established successfully!");

			bOTReconnect = false;
			iOTReconnect = -1;
			SimpleDataManager.StUpdateStateMessage();
		}
		#endregion

		#region TickReceived
		/// <summary>
		/// The eFeeder argument is ignored and each tick handler passes its own fixed feeder value.
		/// </summary>
		private void iqDataManager_OnTickReceived(string sSymbol, EDataFeed eFeeder)
		{
			SimpleDataManager.StTickReceived(sSymbol, EDataFeed.IQFeeder);
		}

		private void ibDataManager_OnTickReceived(string sSymbol, EDataFeed eFeeder)
		{
			SimpleDataManager.StTickReceived(sSymbol, EDataFeed.IBFeeder);
		}

		private void wtDataManager_OnTickReceived(string sSymbol, EDataFeed eFeeder)
		{
			SimpleDataManager.StTickReceived(sSymbol, EDataFeed.WTFeeder);
		}

		private void otDataManager_OnTickReceived(string sSymbol, EDataFeed eFeeder)
		{
			SimpleDataManager.StTickReceived(sSymbol, EDataFeed.OTFeeder);
		}
		#endregion

		#region OnBusyChanged
		/// <summary>
		/// When the feeder stops being busy, its task slot is freed so the next pass can give it
		/// more history work.
		/// </summary>
		private void wtDataManager_OnBusyChanged(Boolean bBusy)
		{
			if (!bBusy) hqiWTCurrent = null;
			SimpleDataManager.StUpdateStateMessage();
		}

		private void iqDataManager_OnBusyChanged(Boolean bBusy)
		{
			if (!bBusy) hqiIQCurrent = null;
			SimpleDataManager.StUpdateStateMessage();
		}

		private void ibDataManager_OnBusyChanged(Boolean bBusy)
		{
			if (!bBusy) hqiIBCurrent = null;
			SimpleDataManager.StUpdateStateMessage();
		}

		private void otDataManager_OnBusyChanged(Boolean bBusy)
		{
			if (!bBusy) hqiOTCurrent = null;
			SimpleDataManager.StUpdateStateMessage();
		}
		#endregion

		#region OnStatusChanged
		/// <summary>
		/// Unlike the IQ, IB and OT status handlers, this one does not call AppConfig.ResetData.
		/// </summary>
		private void wtDataManager_OnStatusChanged(EDFStatus edfSt)
		{
			MainForm.Instance.UpdateFeederStatus();
			SimpleDataManager.StUpdateStateMessage();
            FrmFeedersConnectionState.UpdateStateSt();
		}

		/// <summary>
		/// Under disconnectMonitor, a pending disconnect request is acted on once the feeder
		/// reports online, and then cleared. Holding the lock stops AddFeederReference from
		/// clearing the request at the same moment.
		/// </summary>
		private void iqDataManager_OnStatusChanged(EDFStatus edfSt)
		{
			lock (disconnectMonitor)
			{
				if (bIQDisconnect && iqDataManager.Status == EDFStatus.online)
				{
					iqDataManager.Disconnect(true);
					bIQDisconnect = false;
				}
			}
			SimpleDataManager.StUpdateStateMessage();
			MainForm.Instance.UpdateFeederStatus();
			MainForm.AppConfig.ResetData();
            FrmFeedersConnectionState.UpdateStateSt();
		}

		private void ibDataManager_OnStatusChanged(EDFStatus edfSt)
		{
			SimpleDataManager.StUpdateStateMessage();
			MainForm.Instance.UpdateFeederStatus();
			MainForm.AppConfig.ResetData();
            FrmFeedersConnectionState.UpdateStateSt();
		}

		private void otDataManager_OnStatusChanged(EDFStatus edfSt)
		{
			SimpleDataManager.StUpdateStateMessage();
			MainForm.Instance.UpdateFeederStatus();
			MainForm.AppConfig.ResetData();
            FrmFeedersConnectionState.UpdateStateSt();
		}
		#endregion
		
		#region OnHistoryDataError
		/// <summary>
		/// Runs on the feeder's thread, so the error is queued and the timer pass forwards it under
		/// the shared lock. All five fields are assigned because C# requires a struct local without
		/// an initializer to be fully assigned before it is copied.
		/// </summary>
		private void DataManager_OnHistoryDataError(string sSymbol, EDataFeed dataFeed, string sErrorMessage, DataCycleBase dcb)
		{
			DataErrorItem ei;
			ei.DataFeeder = dataFeed;
			ei.Symbol = sSymbol;
			ei.IsHistorical = true;
            ei.ErrorMessage = sErrorMessage;
			ei.CycleBase = dcb;

			lock (qErrorMessages) qErrorMessages.Enqueue(ei);
		}
		#endregion

		#region OnRealTimeDataError
		/// <summary>
		/// default() leaves CycleBase at its default value, since real-time errors carry no cycle
		/// base.
		/// </summary>
		private void DataManager_OnRealTimeDataError(string sSymbol, EDataFeed dataFeed, string sErrorMessage)
		{
		    DataErrorItem ei = default(DataErrorItem);
			ei.DataFeeder = dataFeed;
			ei.Symbol = sSymbol;
			ei.IsHistorical = false;
			ei.ErrorMessage = sErrorMessage;

			lock (qErrorMessages) qErrorMessages.Enqueue(ei);
		}
		#endregion

		/// <summary>
		/// Frees the reporting feeder's task slot under the lock; the hqi argument is not used
		/// here.
		/// </summary>
		private void DataManager_OnReturnHQI(HistoryQueueItem hqi, EDataFeed df)
		{
			SimpleDataManager.StLock();
			try
			{
				switch (df)
				{
					case EDataFeed.IBFeeder:
						hqiIBCurrent = null;
						break;
					case EDataFeed.IQFeeder:
						hqiIQCurrent = null;
						break;
					case EDataFeed.OTFeeder:
						hqiOTCurrent = null;
						break;
					case EDataFeed.WTFeeder:
						hqiWTCurrent = null;
						break;
				}
			}
			finally
			{
				SimpleDataManager.StUnlock();
			}
		}

		#region OnMessage
		/// <summary>
		/// Forwards the feeder's message to the main form's message list, then updates the state
		/// message.
		/// </summary>
		static void DataManager_OnMessage(string sMessage, EDataFeed dFeed, FeederMessageType fmType)
		{
			MainForm.Instance.AddFeederMessage(sMessage, dFeed, fmType);
			SimpleDataManager.StUpdateStateMessage();
		}
		#endregion

		#region OnHistoryReceived
		/// <summary>
		/// Passes SimpleDataManager's result straight back to the feeder that raised the event.
		/// </summary>
		static bool DataManager_OnHistoryReceived(DataFeedBar bar, FBType barType)
		{
			return (SimpleDataManager.StHistoryReceived(bar, barType));
		}
		#endregion

		/// <summary>
		/// Progress is dropped while bSilentMode is set, that is, between PauseProcessor and
		/// ResumeProcessor.
		/// </summary>
		private void DataManager_OnProcess(string sGUID, string sSymbol, DataCycleBase dcb, uint progress)
		{
			if (bSilentMode) return;
			SimpleDataManager.StSetProcess(sGUID, dcb, progress);
		}

		/// <summary>
		/// The answer comes from SimpleDataManager, looked up by the task GUID and cycle base.
		/// </summary>
		private static uint DataManager_OnUpdatePeriodsBack(string sGuid, DataCycleBase dcb)
		{
			return SimpleDataManager.UpdatePeriodsBack(sGuid, dcb);
		}

		/// <summary>
		/// Only the first account error is recorded while the state is OK. Later errors are ignored
		/// until something sets AccountState back to OK.
		/// </summary>
		private static void DataManager_OnAccountError(int code, string sMessage)
		{
			if (MainForm.AppConfig.AccountState == EAccountState.OK)
			{
				MainForm.AppConfig.AccountIssueMessage = sMessage;
				MainForm.AppConfig.AccountState = EAccountState.Error;
			}
		}

		/// <summary>
		/// Subscribed for the IB feeder, but the body is empty.
		/// </summary>
		private static void  ibDataManager_OnUpdateHistory(string sSymbol, bool bHasHolesInData)
		{
		}
		#endregion

		/// <summary>
		/// Handles IB feeder requests by code. Code 1 sets the IB symbol on the manager found by
		/// GUID and returns null. Code 2 looks up a ticker in the main collection keyed by sGUID,
		/// and code 3 uses the manager's ticker; both return the next expiry symbol after sSymbol.
		/// Missing inputs, missing objects and unknown codes return null.
		/// </summary>
		private object ibDataManager_OnCallBackMessage(int code, string sGUID, string sSymbol, string sMessage)
		{
			switch (code)
			{
				case 1:
					if (string.IsNullOrEmpty(sGUID)) return null;

					SimpleDataManager sdm = SimpleDataManager.StGetSdm(sGUID);
					if (sdm == null) return null;

					sdm.Ticker.IBSymbol = sSymbol;
					break;

				case 2:
					if (string.IsNullOrEmpty(sSymbol)) return null;

					TickerWrapper tw = MainForm.Instance.TickersCollection.Ticker(sGUID);
					if (tw != null) return tw.GetNextIBExpiritySymbol(sSymbol);
					break;

				case 3:
					if (string.IsNullOrEmpty(sSymbol)) return null;

					SimpleDataManager sdm1 = SimpleDataManager.StGetSdm(sGUID);
					if (sdm1 != null && sdm1.Ticker != null) return ((TickerWrapper)sdm1.Ticker).GetNextIBExpiritySymbol(sSymbol);
					break;
			}

			return null;
		}

		/// <summary>
		/// Returns whatever occupies the slot, which is a DummyFeeder until the IB feeder is
		/// loaded; the three properties below behave the same way.
		/// </summary>
		public IDataFeed IBFeeder
		{
			get { return ibDataManager; }
		}

		public IDataFeed IQFeeder
		{
			get { return iqDataManager; }
		}

		public IDataFeed WTFeeder
		{
			get { return wtDataManager; }
		}

		public IDataFeed OTFeeder
		{
			get { return otDataManager; }
		}

		/// <summary>
		/// Returns null for a feed value it does not list.
		/// </summary>
		public IDataFeed DataFeed(EDataFeed df)
		{
			switch (df)
			{
				case EDataFeed.IQFeeder:
					return iqDataManager;
				case EDataFeed.IBFeeder:
					return ibDataManager;
				case EDataFeed.WTFeeder:
					return wtDataManager;
				case EDataFeed.OTFeeder:
					return otDataManager;
			}
			return null;
		}

		/// <summary>
		/// Setting false blocks the automatic connects in CheckNeedConnect and AddFeederReference;
		/// it does not disconnect a feeder that is already connected.
		/// </summary>
		public bool AllowConnect
		{
			get { return bAllowConect; }
			set { bAllowConect = value; }
		}

		/// <summary>
		/// Asks the manager's current feeder for its issue text about that feeder's symbol. It
		/// returns an empty string for anything that is not a SimpleDataManager, or for an unlisted
		/// feed.
		/// </summary>
		public String IssueRtMessage(IDataFeedManager dfm)
		{
			if (dfm is SimpleDataManager)
			{
				SimpleDataManager sdm = (SimpleDataManager)dfm;
				switch (sdm.CurrentRTDataFeed)
				{
					case EDataFeed.IBFeeder:
						return ibDataManager.IssueMessage(sdm.IBTickSymbol);
					case EDataFeed.IQFeeder:
						return iqDataManager.IssueMessage(sdm.IQTickSymbol);
					case EDataFeed.OTFeeder:
						return otDataManager.IssueMessage(sdm.OTTickSymbol);
					case EDataFeed.WTFeeder:
						return wtDataManager.IssueMessage(sdm.WTTickSymbol);
				}
			}
			return "";
		}

		/// <summary>
		/// Keeps a copy of the DLL in the application's startup folder that matches the one in the
		/// IQ install folder. It returns false only when the source file is missing, and true
		/// otherwise, even when copying fails; a failure is shown in a message box.
		/// </summary>
		private static bool CheckIQ32DLLVersion()
		{
			string tempIQ32DllPath = Path.Combine(Application.StartupPath, "IQ32.dll");
			string sourceIQ32DllPath = Path.Combine(FeedersHelper.IQFeedFolder, "IQ32.dll");
			if (!File.Exists(sourceIQ32DllPath)) return false;

			bool needCopy = !File.Exists(tempIQ32DllPath);

			if (!needCopy)
			{
				long l1 = 0;
				byte[] hash1 = null;
				byte[] sha1Hash1 = null;

				using (FileStream f1 = new FileStream(tempIQ32DllPath, FileMode.Open, FileAccess.Read))
				{
					l1 = f1.Length;
					using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider()) hash1 = md5.ComputeHash(f1);
					using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider()) sha1Hash1 = sha1.ComputeHash(f1);
				}

				byte[] hash2 = null;
				byte[] sha1Hash2 = null;

				long l2 = 0;

				using (FileStream f2 = new FileStream(sourceIQ32DllPath, FileMode.Open, FileAccess.Read))
				{
					l2 = f2.Length;
					using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider()) hash2 = md5.ComputeHash(f2);
					using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider()) sha1Hash2 = sha1.ComputeHash(f2);
				}

				// A difference in length or in either digest makes needCopy true.
				needCopy |= l1 != l2 || !CompareArrays(hash1, hash2) || !CompareArrays(sha1Hash1, sha1Hash2);

			}
			if (needCopy)
			{
				try
				{
					// OpenOrCreate followed by SetLength(0) empties an existing copy, so a shorter
					// source leaves no old bytes at the end.
					using (FileStream dsFile = new FileStream(tempIQ32DllPath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
					using (FileStream source = new FileStream(sourceIQ32DllPath, FileMode.Open, FileAccess.Read))
					{
						dsFile.SetLength(0);
						dsFile.Position = 0;
						source.Position = 0;

						int iBuffSize = 32768; // in bytes = 32 KB
						int iBytesRead = 0;
						byte[] buffer = new byte[iBuffSize];

						// Copies in 32 KB blocks and stops at the first read shorter than the
						// buffer. Example: 70000 bytes are read as 32768, 32768 and 4464. A file
						// whose size is an exact multiple ends with a read of 0, which writes
						// nothing.
						do
						{
							iBytesRead = source.Read(buffer, 0, iBuffSize);
							dsFile.Write(buffer, 0, iBytesRead);
						}
						while (iBytesRead == iBuffSize);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}

			return true;


		}

		/// <summary>
		/// Compares the lengths first, then each byte in order, and returns at the first
		/// difference.
		/// </summary>
		private static bool CompareArrays(byte[] arr1, byte[] arr2)
		{
			if (arr1.Length != arr2.Length) return false;

			for (int i = 0; i < arr1.Length; i++)
			{
				if (arr1[i] != arr2[i]) return false;
			}

			return true;
		}

	}
}
