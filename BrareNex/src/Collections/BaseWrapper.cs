/*
 * Holds one instrument's settings and trading sessions, and writes them to or reads them from the
 * attributes and child elements of an XmlElement. Save and Load use matching attribute names, so
 * Load restores what Save wrote. Subclasses extend both by calling the base method first. A static
 * counter assigns IDs at construction, and Load may overwrite that ID with the stored one.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace BrareNex.Collections {
    public class BaseWrapper {
        // This static field is incremented whenever an instance is created with bNextID set. This way
        //each such instance has a unique ID
        public static int iLastID;

        private Market eMarket;
        private int iID;
        private string sTickerName = "";
        private string sFullTickerName = "";
        private string sBeta = "";
        private int iPrecision = Convert.ToInt32(2);
        private string sGroup = "";

        List<BrareNex.Session> aSessions = new List<BrareNex.Session>();

        /// <summary>
        /// With bNextID true, the post-increment gives this instance the counter's current value
        /// and then advances it, so starting from 0 the first two such instances get 0 and 1; with
        /// false the ID stays 0.
        /// </summary>
        public BaseWrapper(bool bNextID) {
            if (bNextID == true) {
                iID = iLastID++;
            }
        }

        #region PropertyMethods

        public string TickerNameTag {
            get { return sTickerName; }
            set { sTickerName = value; }
        }
        public string FullTickerName {
            get { return sFullTickerName; }
            set { sFullTickerName = value; }
        }
        public string Beta {
            get { return sBeta; }
            set { sBeta = value; }
        }
        public Market Market {
            get { return eMarket; }
            set { eMarket = value; }
        }
        public int Precision {
            get { return iPrecision; }
            set { iPrecision = value; }
        }
        public string Group {
            // NOTE: _sGroup is used for Groups
            get { return sGroup; }
            set { sGroup = value; }
        }
        public List<BrareNex.Session> Sessions {
            get { return aSessions; }
            set { aSessions = value; }
        }
        public int ID { get { return iID; } }

        #endregion

        /// <summary>
        /// Writes the scalar fields as attributes, with Market stored as its integer value, then
        /// appends one Sessions child holding a Session element for each non-null entry.
        /// </summary>
        public virtual void Save(XmlElement xEl) {
            xEl.SetAttribute("FullTickerName", sFullTickerName);
            xEl.SetAttribute("TickerName", sTickerName);
            xEl.SetAttribute("Market", ((int)eMarket).ToString());
            xEl.SetAttribute("Precision", iPrecision.ToString());
            xEl.SetAttribute("ID", iID.ToString());
            xEl.SetAttribute("_sGroup", sGroup);
            xEl.SetAttribute("sBeta", sBeta);

            XmlElement xEle = xEl.OwnerDocument.CreateElement("Sessions");
            xEl.AppendChild(xEle);

            for (int i = 0; i < aSessions.Count; i++) {
                Session os = aSessions[i];
                if (os != null) {
                    XmlElement xE = xEle.OwnerDocument.CreateElement("Session");
                    xEle.AppendChild(xE);
                    // Only the time of day is kept and the dates of StartTime and EndTime are
                    // dropped, e.g. a start at 09:30 on any day is written as 09:30:00.
                    xE.SetAttribute("Start", os.StartTime.TimeOfDay.ToString());
                    xE.SetAttribute("End", os.EndTime.TimeOfDay.ToString());
                }
            }
        }

        /// <summary>
        /// Strings are copied straight from attributes, while each number is parsed in its own try
        /// block, so an absent or malformed value leaves that field unchanged instead of aborting
        /// the load.
        /// </summary>
        public virtual void Load(XmlElement xEl) {
            sFullTickerName = xEl.GetAttribute("FullTickerName");
            sTickerName = xEl.GetAttribute("TickerName");
            sBeta = xEl.GetAttribute("sBeta");

            try {
                eMarket = (Market)Int32.Parse(xEl.GetAttribute("Market"));
            }
            catch {
            }

            try {
                iPrecision = Int32.Parse(xEl.GetAttribute("Precision"));
            }
            catch {
            }

            sGroup = xEl.GetAttribute("_sGroup");
            try {
                iID = Int32.Parse(xEl.GetAttribute("ID"));
            }
            catch {
            }


            // --- Session --
            XmlNodeList nSessions = xEl.SelectNodes("Sessions");

            // Only the first Sessions child is read.
            if (nSessions.Count > 0) {
                XmlElement xEleSessions = (XmlElement)nSessions[0];
                nSessions = xEleSessions.SelectNodes("Session");

                for (int i = 0; i < nSessions.Count; i++) {
                    XmlElement xESession = (XmlElement)nSessions[i];

                    try {
                        // Parsing a time-only string yields that time on the current date; a
                        // session whose Start or End fails to parse is skipped.
                        Session s = new Session(DateTime.Parse(xESession.GetAttribute("Start")),
                          DateTime.Parse(xESession.GetAttribute("End")));
                        // Sessions are appended to the existing list rather than replacing it, so
                        // loading into a populated instance keeps the earlier entries.
                        aSessions.Add(s);
                    }
                    catch {
                    }
                }
            }
        }
    }
}
