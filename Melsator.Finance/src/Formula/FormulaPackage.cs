using System.Collections.Generic;

namespace Melsator.Finance
{
	/// <summary>The outputs of one formula run, in drawing order.</summary>
	public partial class FormulaPackage : List<FormulaData>
	{
		public string Name = "";

		public FormulaPackage(params FormulaData[] datas)
		{
			AddRange(datas);
		}

		public FormulaPackage(FormulaData[] datas, string name) : this(datas)
		{
			Name = name;
		}
	}
}
