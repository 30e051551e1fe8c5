using System;
using System.Windows.Forms;

namespace Melsator.Finance.DataProvider
{
	/// <summary>
	/// Source of the chart's data. The program's managers override the members they serve;
	/// the defaults hold no data.
	/// </summary>
	public partial class DataManagerBase
	{
		public DataManagerBase()
		{
		}

		public bool EnableFileCache { get; set; }
		public string CacheRoot { get; set; }

		public virtual IDataProvider GetData(string Code)
		{
			return GetData(Code, int.MaxValue);
		}

		public virtual IDataProvider GetData(string Code, int Count)
		{
			return GetData(Code, Count, new DataCycle());
		}

		public virtual IDataProvider GetData(string Code, int Count, DataCycle dataCycle)
		{
			return null;
		}

		/// <summary>Data of a chart object that keeps a cycle of its own, from startDate on.</summary>
		public virtual IDataProvider GetDataCustomDC(Guid objectId, string Code, DataCycle dc, double startDate, ExchangeIntraday intraDay)
		{
			return null;
		}

		/// <summary>The chart object objectId is gone; data kept for it can go.</summary>
		public virtual void ObjectRemoved(Guid objectId)
		{
		}

		public virtual Control GetParentControl()
		{
			return null;
		}

		/// <summary>A formula reports a symbol (and cycle) that it reads.</summary>
		public virtual void RequireData(string Code, string Cycle)
		{
		}

		public virtual TCPTradeTriggerS TCPTradeTrigger
		{
			get { return null; }
		}

		public virtual bool IsEmulation
		{
			get { return false; }
		}
	}

	public partial class IntraDataManagerBase : DataManagerBase
	{
		public IntraDataManagerBase()
		{
		}
	}
}
