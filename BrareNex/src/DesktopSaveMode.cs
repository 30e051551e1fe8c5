/*
 * Declares two small enumerations: whether the desktop is saved, and a chart mode.
 */
namespace BrareNex
{
    public enum DesktopSaveMode
    {
        AlwaysSave, DoNotSave
    };

    public enum eChartMode
    {
        cmMain, cmExt
    };

}
