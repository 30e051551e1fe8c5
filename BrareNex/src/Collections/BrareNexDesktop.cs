/*
 * Keeps named desktops, each holding chart configurations and a configuration string, plus named
 * chart templates, and stores each set as one XML file under the global config path.
 * DesktopCollection and ChartTemplatesCollection read their file through the SafeIO wrapper into
 * an XmlDocument, create one object per child element and call its Load. Their Save rebuilds the
 * whole document from the in-memory list and writes its bytes back through the wrapper.
 * BrareNexDesktop writes itself as attributes plus one ChartCfg child per chart. Adding an item
 * whose name already exists replaces it at the same index instead of appending it.
 */
using System;
using System.Collections.Generic;
using CTN=Melsator.Finance;
using BrareNex.UI;
using System.IO;
using System.Xml;
using BrareNex.Common.SafeIO;

namespace BrareNex.Collections
{
    public class BrareNexDesktop : ICloneable
    {
        /// <summary>
        /// Default value for sTPConfig on a fresh empty desktop, kept as a fixed hex-encoded string
        /// and passed on without being read here.
        /// </summary>
        private const string EmptyTPConfig =
            "FFFE3C003F0078006D006C002000760065007200730069006F006E003D00220031002E0030002200200065006E0063006F00640069006E0067003D0022007500740066002D003100360022003F003E000D000A003C0021002D002D00200044006F0074004E00650074004D0061006700690063002C00200054006800650020005500730065007200200049006E00740065007200660061006300650020006C00690062007200610072007900200066006F00720020002E004E0045005400200028007700770077002E00630072006F0077006E0077006F006F0064002E006E0065007400290020002D002D003E000D000A003C0021002D002D0020004D006F00640069006600790069006E006700200074006800690073002000670065006E006500720061007400650064002000660069006C0065002000770069006C006C002000700072006F006200610062006C0079002000720065006E00640065007200200069007400200069006E00760061006C006900640020002D002D003E000D000A003C00540061006200620065006400470072006F00750070007300200046006F0072006D0061007400560065007200730069006F006E003D0022003100220020004100630074006900760065004C006500610066003D002200370022003E000D000A00200020003C0043007500730074006F006D0047006C006F00620061006C00440061007400610020002F003E000D000A00200020003C00530065007100750065006E0063006500200043006F0075006E0074003D00220031002200200055006E0069007100750065003D002200300022002000530070006100630065003D0022003100300030002200200044006900720065006300740069006F006E003D00220048006F00720069007A006F006E00740061006C0022003E000D000A0020002000200020003C004C00650061006600200043006F0075006E0074003D00220030002200200055006E0069007100750065003D002200370022002000530070006100630065003D002200310030003000220020002F003E000D000A00200020003C002F00530065007100750065006E00630065003E000D000A003C002F00540061006200620065006400470072006F007500700073003E00";

        /// <summary>
        /// Builds a new instance on every access, so callers can change the result without touching
        /// one another's copy.
        /// </summary>
        public static BrareNexDesktop EmptyDesktop
        {
            get { return new BrareNexDesktop() {sTPConfig = EmptyTPConfig}; }
        }

        public bool bLast;
        public String sCreationData = "N/A";

        public String sName = "NoName";

        /// <summary>
        /// Stays empty for desktops made with the constructor; only EmptyDesktop and Load fill it.
        /// </summary>
        public String sTPConfig = "";

        /// <summary>
        /// Owned by the desktop, but ChartsColletion hands out this same list and Clone shares it.
        /// </summary>
        private List<WinChartConfig> _aWCFG = new List<WinChartConfig>();

        public BrareNexDesktop()
        {
        }

        /// <summary>
        /// The clone gets the same list reference, so adding a chart to either desktop changes
        /// both; only the scalar fields are separate.
        /// </summary>
        public Object Clone()
        {
            return new BrareNexDesktop()
            {
                _aWCFG = _aWCFG,
                bLast = bLast,
                sCreationData = sCreationData,
                sName = sName,
                sTPConfig = sTPConfig
            };
        }

        public void AddChart(CtrlChart cf)
        {
            _aWCFG.Add(new WinChartConfig(cf));
        }

        /// <summary>
        /// Ignores bLast and sCreationData. Matches are not paired off one to one: with equal
        /// counts, wd holding charts A and A against this holding A and B still returns true, since
        /// each A finds a match.
        /// </summary>
        public Boolean Compare(BrareNexDesktop wd)
        {
            Boolean b = wd.sName == sName;

            b &= (wd.sTPConfig == sTPConfig);
            b &= (wd._aWCFG.Count == _aWCFG.Count);
            // The nested scan runs only when names, configs and counts already agree, and each
            // chart in wd needs at least one equal chart here.
            if (b) foreach (WinChartConfig c in wd._aWCFG)
            {
                Boolean one = false;

                foreach (WinChartConfig c1 in _aWCFG)
                    one |= c.Compare(c1);
                b &= one;
            }

            return b;
        }

        /// <summary>
        /// Appends to any charts already held rather than clearing them first. A missing attribute
        /// comes back from GetAttribute as an empty string.
        /// </summary>
        public void Load(XmlElement xRoot)
        {
            try
            {
                sName = xRoot.GetAttribute("sName");
                sCreationData = xRoot.GetAttribute("sCreationData");
                sTPConfig = xRoot.GetAttribute("sTPConfig");

                // A missing or unparsable bLast leaves the current value unchanged instead of
                // aborting the load.
                try
                {
                    bLast = bool.Parse(xRoot.GetAttribute("bLast"));
                }
                catch
                {
                }

                // Every child element is read as a chart config whatever its tag. Any exception
                // ends the loop silently, keeping the charts added before it.
                for (int i = 0; i < xRoot.ChildNodes.Count; i++)
                    if (xRoot.ChildNodes[i] is XmlElement)
                    {
                        var wcc = new WinChartConfig();

                        wcc.Load((XmlElement) xRoot.ChildNodes[i]);
                        _aWCFG.Add(wcc);
                    }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes bLast first, then the ChartCfg children, then the remaining attributes; Load
        /// reads attributes by name, so this order does not matter to it.
        /// </summary>
        public void Save(XmlElement xRoot)
        {
            try
            {
                xRoot.SetAttribute("bLast", bLast.ToString());

                foreach (WinChartConfig wcc in _aWCFG)
                {
                    XmlElement e = xRoot.OwnerDocument.CreateElement("ChartCfg");

                    xRoot.AppendChild(e);
                    wcc.Save(e);
                }

                xRoot.SetAttribute("sName", sName);
                xRoot.SetAttribute("sCreationData", sCreationData);
                xRoot.SetAttribute("sTPConfig", sTPConfig);
            }
            catch
            {
            }
        }

        public List<WinChartConfig> ChartsColletion
        {
            get { return _aWCFG; }
        }

        /// <summary>
        /// Produces one entry per chart in the form Symbol(DataCycleBase CBRepeat) N Bars; and
        /// falls back to a fixed marker when there are no charts.
        /// </summary>
        public String Info
        {
            get
            {
                String s = "";

                foreach (WinChartConfig wcc in _aWCFG)
                    s += wcc.Symbol + "(" + wcc.DataCycleBase.ToString() + " " + wcc.CBRepeat.ToString() + ") " + wcc.Bars.ToString() + " Bars; ";
                if (s.Trim() == "") s = "< EMPTY DESKTOP >";

                return s;
            }
        }
    }

    public class DesktopCollection
    {
        /// <summary>
        /// Set only from the LastDesktop attribute in Load and written back as read; the active
        /// desktop itself is tracked by each desktop's bLast flag.
        /// </summary>
        private String _sLastDesktop;

        private String sDesktopCollection = Path.Combine(BrareNexGlobalSettings.ConfigPath, "DesktopCollection.xml");

        private List<BrareNexDesktop> _aDesktopCollection = new List<BrareNexDesktop>();

        public DesktopCollection()
        {
        }

        /// <summary>
        /// A missing file, or one that fails to open or parse, leaves the collection as it was
        /// without reporting anything.
        /// </summary>
        public void Load()
        {
            if (File.Exists(sDesktopCollection))
            {
                var doc = new XmlDocument();

                SafeFileWrapper wrapper;
                try
                {
                    wrapper = SafeFactory.GetSafeFileWrapper(sDesktopCollection);
                    doc.Load(wrapper.GetMemStream());
                }
                catch
                {
                    return;
                }

                // Treats the document's first child node as the root element, the shape Save
                // writes.
                var xRoot = (XmlElement) doc.ChildNodes[0];

                // The attribute is checked first so that a file without it leaves _sLastDesktop
                // null and Save leaves it out.
                if (xRoot.Attributes["LastDesktop"] != null) _sLastDesktop = xRoot.GetAttribute("LastDesktop");

                foreach (XmlElement xe in xRoot.ChildNodes)
                {
                    var wd = new BrareNexDesktop();

                    wd.Load(xe);

                    _aDesktopCollection.Add(wd);
                }
            }
        }

        /// <summary>
        /// Rewrites the whole file from the list each time, one ChartItem element per desktop.
        /// </summary>
        public void Save()
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Root");

            doc.AppendChild(root);
            if (_sLastDesktop != null) root.SetAttribute("LastDesktop", _sLastDesktop);

            foreach (BrareNexDesktop wwc in _aDesktopCollection)
            {
                XmlElement xe = root.OwnerDocument.CreateElement("ChartItem");

                wwc.Save(xe);
                root.AppendChild(xe);
            }

            // The document is serialized to memory first so the wrapper receives the complete byte
            // array in one write.
            var wrapper = SafeFactory.GetSafeFileWrapper(sDesktopCollection);
            {
                var memStream = new MemoryStream();
                doc.Save(memStream);

                wrapper.WriteToFile(memStream.ToArray());
            }
        }

        public List<BrareNexDesktop> Collection
        {
            get { return _aDesktopCollection; }
        }

        /// <summary>
        /// Returns true when wd was appended and false when it replaced a desktop of the same name.
        /// On replace, wd takes over the old bLast flag and index, so replacing the active desktop
        /// keeps it active. Both paths save at once.
        /// </summary>
        public Boolean AddDesktop(BrareNexDesktop wd)
        {
            for (int i = 0; i < Collection.Count; i++)
            {
                BrareNexDesktop win = Collection[i];

                if (win.sName == wd.sName)
                {
                    // Overwrites whatever bLast wd arrived with.
                    wd.bLast = win.bLast;
                    Collection.RemoveAt(i);
                    Collection.Insert(i, wd);
                    Save();
                    return false;
                }
            }

            Collection.Add(wd);
            Save();

            return true;
        }

        /// <summary>
        /// Compares names with ordinal, case-sensitive equality, the same test AddDesktop uses for
        /// duplicates.
        /// </summary>
        public Boolean IsDesktopExists(String sName)
        {
            foreach (BrareNexDesktop wwc in Collection)
                if (wwc.sName == sName) return true;
            return false;
        }

        public List<String> Names
        {
            get
            {
                var sa = new List<string>();

                for (int i = 0; i < Collection.Count; i++)
                    sa.Add(Collection[i].sName);
                return sa;
            }
        }

        /// <summary>
        /// Returns the first desktop flagged as last, or null when none is flagged.
        /// </summary>
        public BrareNexDesktop LastDesktop
        {
            get
            {
                foreach (BrareNexDesktop wd in _aDesktopCollection)
                    if (wd.bLast) return wd;
                return null;
            }
        }

        /// <summary>
        /// Sets the flag on every desktop with a matching name and clears it on the rest; nothing
        /// is written until Save is called.
        /// </summary>
        public void SetLastDesktop(String sLastDesktop)
        {
            foreach (BrareNexDesktop wd in _aDesktopCollection)
                wd.bLast = (wd.sName == sLastDesktop);
        }
    }

    public class ChartTemplatesCollection
    {
        /// <summary>
        /// Shared by all instances, unlike the per-instance path in DesktopCollection.
        /// </summary>
        private static String sChartTemplatesCollection = Path.Combine(BrareNexGlobalSettings.ConfigPath, "ChartTemplatesCollection.xml");
        /// <summary>
        /// False by default, so templates added with AddTemplate are not written until Save is
        /// called or this is turned on.
        /// </summary>
        private Boolean bAutoSave;

        public Boolean AutoSave
        {
            get { return bAutoSave; }
            set { bAutoSave = value; }
        }

        private List<WinChartConfig> _aWinChartConfigCollection = new List<WinChartConfig>();

        public ChartTemplatesCollection()
        {
        }

        /// <summary>
        /// Same read path as DesktopCollection.Load, returning silently on failure; each child
        /// element becomes one template.
        /// </summary>
        public void Load()
        {
            if (File.Exists(sChartTemplatesCollection))
            {
                var doc = new XmlDocument();
                SafeFileWrapper wrapper;
                try
                {
                    wrapper = SafeFactory.GetSafeFileWrapper(sChartTemplatesCollection);
                    doc.Load(wrapper.GetMemStream());
                }
                catch
                {
                    return;
                }

                var xRoot = (XmlElement) doc.ChildNodes[0];

                foreach (XmlElement xe in xRoot.ChildNodes)
                {
                    var wwc = new WinChartConfig();

                    wwc.Load(xe);
                    _aWinChartConfigCollection.Add(wwc);
                }
            }
        }

        /// <summary>
        /// Rewrites the whole file, one ChartTemplate element per template.
        /// </summary>
        public void Save()
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Root");

            doc.AppendChild(root);

            foreach (WinChartConfig wwc in _aWinChartConfigCollection)
            {
                XmlElement xe = root.OwnerDocument.CreateElement("ChartTemplate");

                wwc.Save(xe);
                root.AppendChild(xe);
            }

            var wrapper = SafeFactory.GetSafeFileWrapper(sChartTemplatesCollection);
            {
                var memStream = new MemoryStream();
                doc.Save(memStream);

                wrapper.WriteToFile(memStream.ToArray());
            }
        }

        public List<WinChartConfig> Collection
        {
            get { return _aWinChartConfigCollection; }
        }

        /// <summary>
        /// Returns true when appended and false when a template with the same TemplateName was
        /// replaced in place. Only the append path checks AutoSave, so a replacement is kept in
        /// memory until Save is called.
        /// </summary>
        public Boolean AddTemplate(WinChartConfig newwcc)
        {
            for (int i = 0; i < Collection.Count; i++)
            {
                WinChartConfig wwcc = Collection[i];

                if (wwcc.TemplateName == newwcc.TemplateName)
                {
                    Collection.RemoveAt(i);
                    Collection.Insert(i, newwcc);
                    return false;
                }
            }

            Collection.Add(newwcc);
            if (AutoSave) Save();

            return true;
        }

        public Boolean IsChartTemplateExists(String sName)
        {
            foreach (WinChartConfig wwc in Collection)
                if (wwc.TemplateName == sName) return true;
            return false;
        }

        /// <summary>
        /// Follows list order, so an index here matches the same index in Collection.
        /// </summary>
        public List<String> Names
        {
            get
            {
                var sa = new List<string>();

                for (int i = 0; i < Collection.Count; i++)
                    sa.Add(Collection[i].TemplateName);
                return sa;
            }
        }
    }
}
