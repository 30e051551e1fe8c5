// A small replacement of Crownwood.DotNetMagic's styled button and visual style, written from
// their callers in BrareNex: a plain WinForms button.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Common
{
    public enum VisualStyle { IDE }
}

namespace Crownwood.DotNetMagic.Controls
{
    public class ButtonWithStyle : Button
    {
        // A WinForms button always draws its border.
        public bool AlwaysDrawBorder { get; set; }
    }
}
