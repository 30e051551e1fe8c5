/*
 * Extends the base instrument settings with two symbols, a spread formula and a volume adjustment,
 * writing and reading them as attributes after the base fields in Save and Load.
 */
using System;
using System.Xml;
using System.Globalization;


namespace BrareNex.Collections {
    public class SpreadWrapper : BaseWrapper{
        double dAdjustVolume;

        public SpreadWrapper(bool bNextID)
            : base(bNextID) {
        }

        #region PropertyMethods
        string sSymbolA = "";
        public string SymbolA {
            get { return sSymbolA; }
            set { sSymbolA = value; }
        }

        string sSymbolB = "";
        public string SymbolB {
            get { return sSymbolB; }
            set { sSymbolB = value; }
        }

        /// <summary>
        /// Load overwrites this default with the stored attribute, so it holds only for instances
        /// that are never loaded.
        /// </summary>
        string sSpreadFormula = "A-B";
        public string SpreadFormula {
            get { return sSpreadFormula; }
            set { sSpreadFormula = value; }
        }

        public double AdjustVolume {
            get { return dAdjustVolume; }
            set { dAdjustVolume = value; }
        }

        #endregion

        public override void Save(XmlElement xEl) {
            base.Save(xEl);
            xEl.SetAttribute("sSymbolA", sSymbolA);
            xEl.SetAttribute("sSymbolB", sSymbolB);
            xEl.SetAttribute("sSpreadFormula", sSpreadFormula);
            // Written with the invariant number format. Load also reads values written earlier in
            // the current culture's number format.
            xEl.SetAttribute("dAdjustVolume", dAdjustVolume.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Calls the base Load first so the shared fields and sessions are restored before the
        /// spread fields.
        /// </summary>
        public override void Load(XmlElement xEl) {
            base.Load(xEl);
            sSymbolA = xEl.GetAttribute("sSymbolA");
            sSymbolB = xEl.GetAttribute("sSymbolB");
            sSpreadFormula = xEl.GetAttribute("sSpreadFormula");
            try {
                double dParsed;
                string sAdjustVolume = xEl.GetAttribute("dAdjustVolume");
                // Tries the invariant format first and falls back to the current culture; e.g.
                // under a culture with a comma decimal separator, "1,5" fails the invariant parse
                // and the fallback yields 1.5, while a value that fails both parses leaves the
                // field unchanged.
                if (!Double.TryParse(sAdjustVolume, NumberStyles.Float, CultureInfo.InvariantCulture, out dParsed))
                    dParsed = Double.Parse(sAdjustVolume);
                dAdjustVolume = dParsed;
            }
            catch {
            }
        }
    }
}
