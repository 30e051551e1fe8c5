/*
 * Holds line settings by index in a list that grows on demand, so reading past its end gives null.
 */
namespace Melsator.Finance
{
	public class FormulaSettings
	{
		private System.Collections.Generic.List<LineSettings> LineSettingsArray= new System.Collections.Generic.List<LineSettings>();

		public LineSettings this[int index]
		{
			get
			{
				if (this.LineSettingsArray.Count>index) return this.LineSettingsArray[index];
				else return null;
			}
			set
			{
				while (!(this.LineSettingsArray.Count>index)) this.LineSettingsArray.Add(null);
				this.LineSettingsArray[index]=value;
			}
		}
	}
}
