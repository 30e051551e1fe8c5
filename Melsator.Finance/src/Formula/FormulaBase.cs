using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Melsator.Finance.DataProvider;

namespace Melsator.Finance
{
	/// <summary>
	/// A formula (study): parameters registered by AddParam, and Run, which turns the bars of a
	/// data provider into output series. The parameter values are bound to the public field of
	/// the same name, ignoring case; a parameter without a field keeps its value in Params only.
	/// </summary>
	public abstract partial class FormulaBase
	{
		private List<FormulaParam> lParams = new List<FormulaParam>();

		public IDataProvider DataProvider { get; set; }
		public eUpdateState UpdateState { get; set; }
		/// <summary>Set while the program runs the formula on one empty bar to learn the data it asks for.</summary>
		public bool Ping { get; set; }
		/// <summary>False after SETTEXTVISIBLE(false): the chart shows no value or name labels.</summary>
		public bool TextVisible = true;
		/// <summary>Line styles the user gave the outputs, by output name.</summary>
		public Dictionary<string, FormulaDataExtendedProperties> StudyExtendedProperties = new Dictionary<string, FormulaDataExtendedProperties>();

		public abstract FormulaPackage Run(IDataProvider DP);

		public virtual string LongName
		{
			get { return ""; }
		}

		public virtual string Description
		{
			get { return ""; }
		}

		public string Name
		{
			get { return GetType().Name; }
		}

		/// <summary>File name of the assembly the formula comes from, e.g. FML.dll.</summary>
		public string ScopeName
		{
			get { return GetType().Module.Name; }
		}

		/// <summary>The name with the current parameter values, e.g. CMA(1,13); GetFormulaByName takes it back.</summary>
		public string CreateName
		{
			get
			{
				if (lParams.Count == 0)
					return Name;
				List<string> ls = new List<string>();
				foreach (FormulaParam p in lParams)
					ls.Add(p.Value);
				return Name + "(" + string.Join(",", ls.ToArray()) + ")";
			}
		}

		public IList<FormulaParam> Params
		{
			get { return lParams; }
		}

		public void AddParam(string name, string defaultValue, string minValue, string maxValue, string description, FormulaParamType paramType)
		{
			FormulaParam p = new FormulaParam();
			p.Name = name;
			p.DefaultValue = defaultValue;
			p.MinValue = minValue;
			p.MaxValue = maxValue;
			p.Description = description;
			p.ParamType = paramType;
			lParams.Add(p);
			SetParam(name, defaultValue);
		}

		public FormulaParam GetParam(string name)
		{
			foreach (FormulaParam p in lParams)
				if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
					return p;
			return null;
		}

		/// <summary>Sets the parameter's value and the field of that name, converted to the field's type.</summary>
		public void SetParam(string name, string value)
		{
			FormulaParam p = GetParam(name);
			p.Value = value;
			FieldInfo fi = GetType().GetField(p.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (fi == null)
				return;
			if (fi.FieldType == typeof(string))
				fi.SetValue(this, value);
			else
				fi.SetValue(this, Convert.ChangeType(double.Parse(value, CultureInfo.InvariantCulture), fi.FieldType));
		}

		/// <summary>
		/// A new formula of the class named NAME (ignoring case) among the loaded plug-ins; for
		/// "NAME(a,b)" the values are given to its parameters in AddParam order.
		/// </summary>
		public static FormulaBase GetFormulaByName(string name)
		{
			string[] args;
			string sName = SplitCall(name, out args);
			Type t = PluginManager.GetFormulaType(sName);
			if (t == null)
				throw new ArgumentException("Unknown formula: " + sName);
			FormulaBase fb = (FormulaBase)Activator.CreateInstance(t);
			for (int i = 0; i < args.Length && i < fb.lParams.Count; i++)
				fb.SetParam(fb.lParams[i].Name, args[i]);
			return fb;
		}

		private static string SplitCall(string call, out string[] args)
		{
			int k = call.IndexOf('(');
			if (k < 0)
			{
				args = new string[0];
				return call.Trim();
			}
			args = call.Substring(k + 1, call.LastIndexOf(')') - k - 1).Split(',');
			for (int i = 0; i < args.Length; i++)
				args[i] = args[i].Trim();
			return call.Substring(0, k).Trim();
		}

		/// <summary>
		/// The first output of the formula called as "NAME(args)[#CYCLE]" on dp. An argument that
		/// names a parameter of this formula stands for its value. With #CYCLE (e.g. #DAY) the
		/// formula runs on dp's bars joined to that cycle, and each bar of dp gets the value of
		/// the cycle bar it lies in. REFINDI(X,n) is built in: the series X (O, H, L, C, V) n bars
		/// back.
		/// </summary>
		public FormulaData FML(IDataProvider dp, string call)
		{
			DataCycle dc = null;
			int k = call.IndexOf('#');
			if (k >= 0)
			{
				dc = new DataCycle((DataCycleBase)Enum.Parse(typeof(DataCycleBase), call.Substring(k + 1).Trim(), true), 1);
				call = call.Substring(0, k);
			}
			string[] args;
			string sName = SplitCall(call, out args);
			for (int i = 0; i < args.Length; i++)
			{
				FormulaParam p = GetParam(args[i]);
				if (p != null)
					args[i] = p.Value;
			}
			IDataProvider dpRun = dp;
			if (dc != null)
			{
				CommonDataProvider cdp = (CommonDataProvider)dp;
				Dictionary<string, double[]> d = cdp.GetCycleData(dc);
				CommonDataProvider cdpCycle = new CommonDataProvider(cdp.DataManager);
				cdpCycle.LoadBinary(new[] { d["OPEN"], d["HIGH"], d["LOW"], d["CLOSE"], d["VOLUME"], d["DATE"], d["ADJCLOSE"] });
				cdpCycle.DataCycle = dc;
				dpRun = cdpCycle;
			}
			FormulaData fd;
			if (sName.Equals("REFINDI", StringComparison.OrdinalIgnoreCase))
				fd = REF(new FormulaData(dpRun[SeriesName(args[0])]), double.Parse(args[1], CultureInfo.InvariantCulture));
			else
				fd = GetFormulaByName(sName + "(" + string.Join(",", args) + ")").Run(dpRun)[0];
			if (dc == null)
				return fd;
			Dictionary<long, int> dIndex = new Dictionary<long, int>();
			double[] adCycleDate = dpRun["DATE"];
			for (int i = 0; i < adCycleDate.Length; i++)
				dIndex[dc.GetSequence(adCycleDate[i])] = i;
			double[] adDate = dp["DATE"];
			double[] ad = new double[adDate.Length];
			for (int i = 0; i < adDate.Length; i++)
			{
				int j;
				ad[i] = dIndex.TryGetValue(dc.GetSequence(adDate[i]), out j) ? fd[j] : double.NaN;
			}
			return new FormulaData(ad);
		}

		private static string SeriesName(string s)
		{
			switch (s.ToUpperInvariant())
			{
				case "O": return "OPEN";
				case "H": return "HIGH";
				case "L": return "LOW";
				case "C": return "CLOSE";
				case "V": return "VOLUME";
				default: return s.ToUpperInvariant();
			}
		}
	}

	/// <summary>Line style the user set for one output of a study; Color.Empty or -1 keep the formula's own.</summary>
	public class FormulaDataExtendedProperties
	{
		public System.Drawing.Color StudyColor = System.Drawing.Color.Empty;
		public System.Drawing.Drawing2D.DashStyle LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
		public int LineWidth = -1;
		public bool InheritLineWidth = true;
	}
}
