namespace Melsator.Finance
{
	/// <summary>
	/// Kind of a formula parameter. The formulas spell some kinds two ways; each spelling is an
	/// alias of one value.
	/// </summary>
	public enum FormulaParamType
	{
		Double = 0,
		ARGUMENT = Double,
		INTEGER = 1,
		Int = INTEGER,
		WHOLE_POSITIVE_NUMBER = 2,
		GENERIC = 3,
		ENUMERATION = 4,
		DROP_BOX = ENUMERATION
	}

	/// <summary>When a chart recalculates a formula.</summary>
	public enum eUpdateState
	{
		STARTING = 0,
		Click = 1
	}

	/// <summary>A parameter as registered by AddParam; Value holds its current value as text.</summary>
	public class FormulaParam
	{
		public string Name;
		public string DefaultValue;
		public string MinValue;
		public string MaxValue;
		public string Description;
		public FormulaParamType ParamType;
		public string Value;
	}
}
