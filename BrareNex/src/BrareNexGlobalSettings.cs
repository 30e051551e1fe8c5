/*
 * Holds static path strings, computed once at type initialization, from the machine-wide common
 * application data folder.
 */
using System;

namespace BrareNex
{
    public class BrareNexGlobalSettings
    {
         public static String CommonAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        /// <summary>
        /// Appends two nested subfolder names beneath that folder, calling GetFolderPath directly
        /// instead of reading CommonAppData.
        /// </summary>
        public static String ConfigPath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BrareNex.Com", "BrareNex");

    }
}
