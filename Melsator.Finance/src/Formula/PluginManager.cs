using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Melsator.Finance
{
	/// <summary>
	/// Loads the formula plug-ins: every assembly in a folder, whose FormulaBase classes are then
	/// found by class name, ignoring case.
	/// </summary>
	public static class PluginManager
	{
		private static Dictionary<string, Type> dFormulas = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

		public static void Load(string folder)
		{
			if (!Directory.Exists(folder))
				return;
			foreach (string sFile in Directory.GetFiles(folder, "*.dll"))
			{
				Type[] types;
				try
				{
					types = Assembly.LoadFrom(sFile).GetTypes();
				}
				catch (BadImageFormatException)
				{
					// A native library beside the plug-ins.
					continue;
				}
				foreach (Type t in types)
					if (t.IsSubclassOf(typeof(FormulaBase)) && !t.IsAbstract)
						dFormulas[t.Name] = t;
			}
		}

		public static Type GetFormulaType(string name)
		{
			Type t;
			return dFormulas.TryGetValue(name, out t) ? t : null;
		}
	}
}
