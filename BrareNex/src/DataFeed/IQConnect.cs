/*
 * Declares a bit-flag set of loaded data kinds, where DaysLoaded|TicksLoaded is 5, and a
 * parameterless delegate.
 */
using System;
using BrareNex.DataFeed;
using System.Windows.Forms;

namespace BrareNex.DataFeed
{
    [Flags]
    public enum DownloadState
    {
        None = 0, DaysLoaded = 1, MinutesLoaded = 2, TicksLoaded = 4


    } 
    public delegate void EventNoArgsHandler();
}
