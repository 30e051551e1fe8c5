using System.IO;

namespace Melsator.Finance
{
	public static class FormulaHelper
	{
		/// <summary>The program's settings folder.</summary>
		public static string Root = "";

		/// <summary>Makes the folder Object under Root, where the drawing objects are kept.</summary>
		public static void CreateObjectRoot()
		{
			Directory.CreateDirectory(Path.Combine(Root, "Object"));
		}
	}
}
