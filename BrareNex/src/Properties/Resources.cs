namespace BrareNex.Properties
{
	/// <summary>
	/// The project's images, of which the files name one: Symbols, the picture of the symbol
	/// browse buttons. Its image is missing, so it is a blank 16x16 placeholder.
	/// </summary>
	internal class Resources
	{
		private static System.Drawing.Bitmap bmSymbols;

		internal static System.Drawing.Bitmap Symbols
		{
			get
			{
				if (bmSymbols == null)
					bmSymbols = new System.Drawing.Bitmap(16, 16);
				return bmSymbols;
			}
		}
	}
}
