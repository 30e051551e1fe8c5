/*
 * Static helpers for a price data feeder: they download daily price history and quote lines over
 * HTTP from Yahoo Finance CSV endpoints, and they read binary bar files of six doubles per record
 * and tick files of three doubles per record, whose first field is an OLE Automation date expected
 * in ascending order. Downloaded rows and stored records both end up in caller-supplied parallel
 * lists, one list per field, filled in ascending date order. Every file reader takes one of three
 * process-wide monitors, picked by the first letter of the file name, before opening the file and
 * releases it in a finally block, so LockFile and UnlockFile must always be paired. A binary
 * search over record offsets finds where date-bounded loads start. Session filters, weekday
 * counts, message boxes and a pair of methods that store one digit inside a double complete the
 * class.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using Melsator.Finance.Common;
using Melsator.Finance.DataProvider;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

namespace BrareNex
{
    /// <summary>
    /// Holds no instance state. The three monitor objects are the only state shared between calls
    /// and threads, and the download methods also overwrite the process-wide
    /// WebRequest.DefaultWebProxy credentials on each call.
    /// </summary>
    public class Aux
    {
        /// <summary>
        /// There is one lock per file family: names starting with T or t share oTicksMonitor, M or
        /// m share oMinutesMonitor, and D or d share oDaysMonitor. The lock is per family, not per
        /// file, so reading any one file of a family blocks reads of every other file in that
        /// family until it is released.
        /// </summary>
        private static object oMinutesMonitor = new object();
        private static object oDaysMonitor = new object();
        private static object oTicksMonitor = new object();

        /// <summary>
        /// Each bar record is 48 bytes: six doubles read in the order date, open, high, low, close,
        /// volume. Record i starts at byte i * BarRecordSize, so a 480-byte file holds records 0 to
        /// 9.
        /// </summary>
        public static readonly int BarRecordSize = Marshal.SizeOf(typeof(double)) * 6;
        /// <summary>
        /// Each tick record is 24 bytes: date, price and volume as three doubles. Trailing bytes
        /// that do not fill a whole record are dropped by the length divisions that count records.
        /// </summary>
        public static readonly int TickRecordSize = Marshal.SizeOf(typeof(double)) * 3;


        /// <summary>
        /// Downloads daily rows for one symbol between two dates and appends them to the six lists
        /// through LoadYahooCSV. Returns an empty string on success and a message otherwise. It
        /// does not throw for network or format errors, so callers must test the returned text.
        /// </summary>
        public static string GetYahooData(string code, DateTime dtStart, DateTime dtEnd,
            List<double> dateHist, List<double> openHist,
            List<double> highHist, List<double> lowHist,
            List<double> closeHist, List<double> volumeHist)
        {
            // An empty symbol returns a message without sending any request; a null symbol throws
            // here.
            if (code.Length == 0)
            {
                return "Yahoo symbol cannot be empty!\r\n";
            }

            string url = "http://table.finance.yahoo.com/table.csv?s={0}&a={1}&b={2}&c={3}&d={4}&e={5}&f={6}&g=d&ignore=.csv";
            // Assigning the current user's default credentials to the shared default proxy affects
            // every later WebRequest in the process, not just this call.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            proxy.Credentials = CredentialCache.DefaultCredentials;
            WebRequest.DefaultWebProxy = proxy;

            // The month fields are sent as Month - 1, so the query uses zero-based months: a start
            // on the 15th of March becomes a=2, b=15. Invariant culture keeps the numbers
            // formatted the same on every locale.
            url = String.Format(System.Globalization.CultureInfo.InvariantCulture, url, code, dtStart.Month - 1, dtStart.Day,
                dtStart.Year, dtEnd.Month - 1, dtEnd.Day, dtEnd.Year);
            WebClient wc = new WebClient();
            try
            {
                byte[] data = wc.DownloadData(url);
                MemoryStream stream = new MemoryStream(data);
                StreamReader sr = new StreamReader(stream);

                // LoadYahooCSV parses into its own lists and appends to the caller's lists only
                // after every row has parsed. On a format error the caller's lists are left
                // untouched.
                LoadYahooCSV(sr, dateHist, openHist, highHist, lowHist, closeHist, volumeHist);
                return "";
            }
            catch (WebException exc)
            {
                // WebException covers HTTP failures such as an unknown symbol. Any other
                // exception, including parse failures and the empty-reply exception from
                // LoadYahooCSV, goes to the next handler.
                return "Symbol '" + code + "' not found at finance.yahoo.com!\r\n" + exc.Message;
            }
            catch (Exception exc)
            {
                return "Invalid data format for '" + code + "' at finance.yahoo.com; " + exc.Message;
            }
        }

        /// <summary>
        /// Requests the symbol's whole history up to today and sets dtStart to the date in the last
        /// data line of the reply. Unlike the other download methods it throws on an empty symbol;
        /// network and parse errors still come back as a message string.
        /// </summary>
        public static string GetYahooStartDate(string code, ref DateTime dtStart)
        {
            if (code.Length == 0)
            {
                throw new Exception("BrareNex ticker is not specified!");
            }
            string url = "http://table.finance.yahoo.com/table.csv?s={0}&a={1}&b={2}&c={3}&d={4}&e={5}&f={6}&g=m&ignore=.csv";
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            proxy.Credentials = CredentialCache.DefaultCredentials;
            WebRequest.DefaultWebProxy = proxy;
            DateTime dtEnd = DateTime.Now;

            // The start is month 0, day 1, year 1000, which reaches back before any real history.
            // The end is the current local date.
            url = String.Format(System.Globalization.CultureInfo.InvariantCulture, url, code, 0, 1,
                1000, dtEnd.Month-1, dtEnd.Day, dtEnd.Year);

            WebClient wc = new WebClient();
            try
            {
                byte[] data = wc.DownloadData(url);
                MemoryStream stream = new MemoryStream(data);
                StreamReader sr = new StreamReader(stream);
                // The url variable is reused to hold the trimmed reply text.
                url = sr.ReadToEnd().Trim();
                string[] wcData;
                string[] dataArray = url.Split('\n');
                int last = dataArray.Length - 1;
                // Skips trailing lines that begin with an HTML comment marker. The loop stops at
                // index 0, so the header line is never taken as data.
                while (last > 0 && dataArray[last].Trim().StartsWith("<!--", StringComparison.Ordinal))
                {
                    last--;
                }
                // When only the header is left, dtStart keeps the caller's value and the method
                // still returns an empty string.
                if (last > 0)
                {
                    // The last line of the reply that is not an HTML comment is taken as the
                    // earliest row. Its first column is the date.
                    wcData = dataArray[last].Split(',');
                    dtStart = DateTime.Parse(wcData[0], CultureInfo.InvariantCulture);
                }
                return "";
            }
            catch (WebException exc)
            {
                return "Symbol " + code + " not found at BrareNex.com!\r\n" + exc.Message;
            }
            catch (Exception exc)
            {
                return "Invalid data format for " + code + " at BrareNex.com; " + exc.Message;
            }
        }

        /// <summary>
        /// Reports whether one fixed history request downloads without an exception. The reply
        /// content is not inspected. issueMessage receives the exception text on failure and is
        /// otherwise left as passed.
        /// </summary>
        public static bool CheckYahooConnection(ref string issueMessage)
        {
            string url = "http://table.finance.yahoo.com/table.csv?s={0}&a={1}&b={2}&c={3}&d={4}&e={5}&f={6}&g=d&ignore=.csv";
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            proxy.Credentials = CredentialCache.DefaultCredentials;
            WebRequest.DefaultWebProxy = proxy;

            // A fixed symbol and a fixed two-day window keep the probe reply small and its URL
            // constant.
            url = String.Format(System.Globalization.CultureInfo.InvariantCulture, url, "MSFT", 0, 1,
                2009, 0, 2, 2009);
            WebClient wc = new WebClient();
            try
            {
                wc.DownloadData(url);
            }
            catch (Exception exc)
            {
                issueMessage = exc.Message;
                return false;
            }
            return true;
        }



        /// <summary>
        /// Variant that takes a number of calendar days back from now instead of explicit dates.
        /// Errors go to sMessage, which is written only on failure, so the caller should clear it
        /// before the call.
        /// </summary>
        public static void GetYahooData(string code, ref string sMessage, uint count,
            List<double> dateHist, List<double> openHist,
            List<double> highHist, List<double> lowHist,
            List<double> closeHist, List<double> volumeHist)
        {
            // An empty symbol returns silently, with no message and no rows.
            if (code.Length == 0)
            {
                return;
            }

            DateTime dtStart, dtEnd = DateTime.Now;

            // Above 26645 days the start is pinned to a fixed early date. Otherwise it is midnight
            // of the day count days before today: count 30 starts at 00:00 thirty days ago. The
            // end is always the current moment.
            if (count > 26645)
            {
                count = 26645;
                dtStart = new DateTime(1930, 1, 1);
            }
            else
                dtStart = DateTime.Now.AddDays(-count).Date;

            string url = "http://table.finance.yahoo.com/table.csv?s={0}&a={1}&b={2}&c={3}&d={4}&e={5}&f={6}&g=d&ignore=.csv";
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            proxy.Credentials = CredentialCache.DefaultCredentials;
            WebRequest.DefaultWebProxy = proxy;

            url = String.Format(System.Globalization.CultureInfo.InvariantCulture, url, code, dtStart.Month - 1, dtStart.Day,
                dtStart.Year, dtEnd.Month - 1, dtEnd.Day, dtEnd.Year);
            WebClient wc = new WebClient();
            try
            {
                byte[] data = wc.DownloadData(url);
                MemoryStream stream = new MemoryStream(data);
                StreamReader sr = new StreamReader(stream);

                // On success sMessage is left as it was passed in.
                LoadYahooCSV(sr, dateHist, openHist, highHist, lowHist, closeHist, volumeHist);                
            }
            catch (WebException exc)
            {
                sMessage = "Symbol " + code + " not found at BrareNex.com!\r\n" + exc.Message;
            }
            catch (Exception exc)
            {
                sMessage = "Invalid data format for " + code + " at BrareNex.com; " + exc.Message;
            }
        }

        /// <summary>
        /// Parses downloaded CSV text into dates and five numeric fields and appends them to the
        /// given lists. Throws when no data line remains or when any row fails to parse; both
        /// callers turn that into an invalid-format message.
        /// </summary>
        private static void LoadYahooCSV(StreamReader sr,
            List<double> DateHist, List<double> OpenHist,
            List<double> HighHist, List<double> LowHist,
            List<double> CloseHist, List<double> VolumeHist)
        {
            string csvData = sr.ReadToEnd().Trim();

            // Splitting on newline alone leaves carriage returns at line ends; the Trim calls
            // below remove them.
            string[] dataArray = csvData.Split('\n');
            List<string> dataArray2 = new List<string>();
            // Starts at 1 to skip the header line, and drops any line that starts with an HTML
            // comment marker.
            for (int i = 1; i < dataArray.Length; i++)
            {
                dataArray[i] = dataArray[i].Trim();
                if (!dataArray[i].StartsWith("<!--", StringComparison.Ordinal))
                {
                    dataArray2.Add(dataArray[i]);
                }
            }
            int iTemp = dataArray2.Count;
            if (iTemp == 0)
            {
                throw new Exception();
            }
            List<double> ClosePrint = new List<double>();
            List<double> OpenPrint = new List<double>();
            List<double> HighPrint = new List<double>();
            List<double> LowPrint = new List<double>();
            List<double> VolumePrint = new List<double>();
            List<double> DatePrint = new List<double>();
            NumberFormatInfo nfi = NumberFormatInfo.InvariantInfo;
            // Walks the kept lines from last to first, so the output order is the reverse of the
            // reply's row order. A reply that lists the newest rows first therefore yields lists
            // in ascending date order.
            for (int i = iTemp - 1; i >= 0; i--)
            {
                string[] wcData;
                wcData = dataArray2[i].Split(',');
                // Rows with fewer than seven columns are padded to seven. Only columns 0 to 5 are
                // read below, as date, open, high, low, close and volume; slot 6 is filled but
                // never read.
                if (wcData.Length < 7)
                {
                    string[] wcData2 = new string[7];
                    for (int j = 0; j < wcData.Length; j++)
                    {
                        wcData2[j] = wcData[j];
                    }
                    // A six-column row copies its column 4 into slot 6, and columns 0 to 5 keep
                    // their values.
                    if (wcData.Length == 6)
                    {
                        wcData2[6] = wcData[4];
                    }
                    // A two-column row spreads its single value over open, high, low, close and
                    // volume, so "d,19.5" gives 19.5 for all five. Rows of one, three, four or
                    // five columns leave nulls in slots that are parsed, and double.Parse then
                    // throws for the whole load.
                    if (wcData.Length == 2)
                    {
                        for (int j = 2; j < wcData2.Length; j++)
                        {
                            wcData2[j] = wcData[1];
                        }
                    }
                    wcData = wcData2;
                }



                // Dates are parsed with invariant culture and stored as OLE Automation dates, the
                // same double form used in the binary files.
                DatePrint.Add(DateTime.Parse(wcData[0],
                    CultureInfo.InvariantCulture).ToOADate());
                OpenPrint.Add(double.Parse(wcData[1], nfi));
                HighPrint.Add(double.Parse(wcData[2], nfi));
                LowPrint.Add(double.Parse(wcData[3], nfi));
                ClosePrint.Add(double.Parse(wcData[4], nfi));
                VolumePrint.Add(double.Parse(wcData[5], nfi));
            }

            // AddRange appends, so rows already in the caller's lists stay in front of the new
            // ones.
            DateHist.AddRange(DatePrint.ToArray());
            OpenHist.AddRange(OpenPrint.ToArray());
            HighHist.AddRange(HighPrint.ToArray());
            LowHist.AddRange(LowPrint.ToArray());
            CloseHist.AddRange(ClosePrint.ToArray());
            VolumeHist.AddRange(VolumePrint.ToArray());
        }

        /// <summary>
        /// Downloads one quote line per requested ticker in a single request and returns the raw
        /// reply lines without parsing them. Returns null on any failure, so callers must check for
        /// null before use.
        /// </summary>
        public static string[] GetYahooTicks(string sTickers)
        {
            string url = "http://quote.yahoo.com/d/quotes.csv?s={0}&f=sol1hgvd1";
            // sTickers is inserted into the query exactly as passed; no encoding is applied here.
            url = string.Format(CultureInfo.InvariantCulture, url, sTickers);

            IWebProxy proxy = WebRequest.DefaultWebProxy;
            proxy.Credentials = CredentialCache.DefaultCredentials;
            WebRequest.DefaultWebProxy = proxy;

            WebClient wc = new WebClient();
            string[] wcLines;
            try
            {
                // The true argument tells Uri not to escape the string, so the query is sent
                // exactly as formatted above.
                byte[] data = wc.DownloadData(new Uri(url, true));
                List<String> tempList = new List<string>();

                // ReadLine splits on \r, \n or \r\n, so no line endings remain in the returned
                // array.
                using (StreamReader sr = new StreamReader(new MemoryStream(data)))
                {
                    string sLine;
                    while ((sLine = sr.ReadLine()) != null)
                    {
                        tempList.Add(sLine);
                    }
                }
                wcLines = tempList.ToArray();
            }
            catch
            {
                wcLines = null;
            }
            return wcLines;
        }

        /// <summary>
        /// Opens the file for reading and writing, creating it if it is absent and keeping any
        /// existing contents. The position starts at 0, so writes overwrite from the start unless
        /// the caller seeks first. Other handles may read but not write while it is open. The
        /// caller owns the writer and must dispose it.
        /// </summary>
        public static BinaryWriter GetWriter(string fileName)
        {
            return new BinaryWriter(new FileStream(fileName,
                FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read));
        }

        /// <summary>
        /// Opens an existing file read-only; a missing file makes FileStream throw. Other handles
        /// may also read the file. The caller must dispose the reader, which every method here does
        /// with using.
        /// </summary>
        public static BinaryReader GetReader(string fileName)
        {
            return new BinaryReader(new FileStream(fileName,
                FileMode.Open, FileAccess.Read, FileShare.Read));
        }

        /// <summary>
        /// Releases the monitor that LockFile took for the same name. Monitor.Exit throws
        /// SynchronizationLockException if the calling thread does not hold that monitor, so each
        /// call must follow a LockFile on the same thread.
        /// </summary>
        public static void UnlockFile(string FileName)
        {
            // Only the first character of the string as passed is examined, so with a full path
            // the path's first character picks the monitor. Names starting with any other
            // character take and release no lock. An empty name throws IndexOutOfRangeException.
            switch (FileName[0])
            {
                case 'T':
                case 't':
                    Monitor.Exit(oTicksMonitor);
                    break;
                case 'M':
                case 'm':
                    Monitor.Exit(oMinutesMonitor);
                    break;
                case 'D':
                case 'd':
                    Monitor.Exit(oDaysMonitor);
                    break;
            }
        }

        /// <summary>
        /// Blocks until the monitor for the name's family is free. Monitor.Enter is reentrant, so a
        /// thread already holding the family lock may call this again, but it must then call
        /// UnlockFile just as many times.
        /// </summary>
        public static void LockFile(string FileName)
        {
            switch (FileName[0])
            {
                case 'T':
                case 't':
                    Monitor.Enter(oTicksMonitor);
                    break;
                case 'M':
                case 'm':
                    Monitor.Enter(oMinutesMonitor);
                    break;
                case 'D':
                case 'd':
                    Monitor.Enter(oDaysMonitor);
                    break;
            }

        }



        /// <summary>
        /// Returns the byte offset of the record where a forward read for date should begin,
        /// comparing at the precision eDateType gives. The result is the record FindRecord found if
        /// it matches, the record after it if it is earlier, or the record before it if it is later
        /// and that one is not earlier. The result can be the file length, one record past the end,
        /// when every record is earlier; forward loops then read nothing. An empty stream gives 0.
        /// </summary>
        public static long FindRecordRight(BinaryReader binReader, int recordSize, double date, EDateType eDateType)
        {
            if (binReader.BaseStream.Length == 0)
            {
                return 0;
            }

            // FindRecord returns an insertion offset in bytes; dividing by recordSize turns it
            // into a record index.
            long retValue = (FindRecord(binReader, recordSize, date, 0, binReader.BaseStream.Length - recordSize)) / recordSize;
            long maxRecords = binReader.BaseStream.Length / recordSize;
            // An offset one past the end is pulled back to the last record, so the date read below
            // stays inside the file.
            if (retValue >= maxRecords)
            {
                retValue = maxRecords - 1;
            }

            binReader.BaseStream.Seek(retValue * recordSize, SeekOrigin.Begin);
            double dateFound = binReader.ReadDouble();

            long retValue2 = -1;

            // Example at DAY precision with dates 10.25, 10.75 and 11.5 and a target of 10.5:
            // FindRecord gives index 1, whose day 10 equals the target day. Index 1 is kept even
            // though record 0 is on the same day.
            int dateComparisonResult = CompareDates(dateFound, date, eDateType);

            if ( dateComparisonResult == 0)
            {
                retValue2 = retValue;                
            }
            else if (dateComparisonResult < 0)
            {
                // The found record is earlier than the target, so the answer is the next record.
                // After the clamp above this can be maxRecords, one past the last record.
                if (maxRecords > retValue)
                {
                    retValue2 = retValue + 1;
                }
                else
                {
                    retValue2 = retValue;
                }
            }
            else
            {
                // The found record is later than the target. The previous record is used instead
                // when it is not earlier than the target at this precision, and only one step back
                // is ever taken.
                if (retValue > 0)
                {
                    binReader.BaseStream.Seek((retValue - 1) * recordSize, SeekOrigin.Begin);
                    dateFound = binReader.ReadDouble();
                    if (CompareDates(dateFound, date, eDateType) >= 0)
                    {
                        retValue2 = retValue - 1;
                    }
                    else
                    {
                        retValue2 = retValue;
                    }
                }
                else
                {
                    retValue2 = retValue;
                }
            }
            // The index is turned back into a byte offset, which callers divide again.
            return retValue2 * recordSize;
        }

        /// <summary>
        /// Searches the whole file; an empty stream returns 0 without reading.
        /// </summary>
        public static long FindRecord(BinaryReader binReader, int recordSize, double date)
        {
            if (binReader.BaseStream.Length == 0)
            {
                return 0;
            }
            return FindRecord(binReader, recordSize, date, 0, binReader.BaseStream.Length - recordSize);
        }

        /// <summary>
        /// Recursive binary search over byte offsets startPos..endPos, which must be aligned to
        /// recordSize and hold dates in ascending order. Returns the offset of a record equal to
        /// date, otherwise the first later record, or endPos + recordSize when all records are
        /// earlier. Example with dates 1, 2, 3 in 48-byte records: target 2.5 returns 96, target 4
        /// returns 144 (the file length) and target 0.5 returns 0.
        /// </summary>
        public static long FindRecord(BinaryReader binReader, int recordSize, double date, long startPos, long endPos)
        {
            long pos = startPos + (endPos - startPos) / 2;
            // Aligns the midpoint down to a record boundary: with 48-byte records, the range 0..48
            // gives a midpoint of 24, which becomes 0.
            pos -= pos % recordSize;
            binReader.BaseStream.Seek(pos, SeekOrigin.Begin);
            double dt = binReader.ReadDouble();

            // Uses exact double equality, so a date that differs in its last bit is treated as a
            // miss and handled by the insertion logic. With duplicate dates, any one of the equal
            // records may be returned.
            if (dt == date)
            {
                return pos;
            }
            else if (dt < date)
            {
                // One record is left and it is earlier, so the insertion point is just after it.
                if (startPos == endPos)
                {
                    return endPos + recordSize;
                }
                else
                {
                    return FindRecord(binReader, recordSize, date, pos + recordSize, endPos);
                }
            }
            else
            {
                // One record is left and it is later, so the insertion point is this record.
                // Otherwise the search keeps pos in the range, because pos may itself be the first
                // later record.
                if (startPos == endPos)
                {
                    return endPos;
                }
                else
                {
                    return FindRecord(binReader, recordSize, date, startPos, pos);
                }
            }
        }

        /// <summary>
        /// Returns the date of the last whole bar record. Returns DateTime.MinValue when the file
        /// is missing, empty, or cannot be opened or read; every exception is swallowed.
        /// </summary>
        public static DateTime LastBarDate(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return DateTime.MinValue;
            }

            // The lock is taken before the file is opened and released in finally, even when
            // opening throws.
            LockFile(fileName);

            try
            {                
                using (BinaryReader binReader = GetReader(fileName))
                {
                    try
                    {
                        // For an empty file nRec is -1, and the negative Seek throws; the inner
                        // catch turns that into MinValue.
                        long nRec = (binReader.BaseStream.Length / BarRecordSize) - 1;
                        binReader.BaseStream.Seek(nRec * BarRecordSize, SeekOrigin.Begin);
                        return DateTime.FromOADate(binReader.ReadDouble());
                    }
                    catch { }
                }
            }
            catch { }
            finally
            {
                UnlockFile(fileName);
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns the date of the first record. It reads only the first double, so it works for
        /// bar and tick files alike. A missing or empty file yields DateTime.MinValue, but an
        /// exception from opening the file is not caught here and reaches the caller after the lock
        /// is released.
        /// </summary>
        public static DateTime FirstHistDate(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return DateTime.MinValue;
            }

            Aux.LockFile(fileName);

            try
            {
                using (BinaryReader binReader = Aux.GetReader(fileName))
                {
                    try
                    {
                        binReader.BaseStream.Seek(0, SeekOrigin.Begin);
                        return DateTime.FromOADate(binReader.ReadDouble());
                    }
                    catch { }
                }
            }
            finally
            {
                Aux.UnlockFile(fileName);
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns the lowest index i whose window sessionStart[i]..sessionEnd[i], inclusive at
        /// both ends, contains the time of day of date, or -1 if none does. Windows are fractions
        /// of a day, the part of an OLE Automation date after the whole day: 40000.5 has fraction
        /// 0.5 (noon), which falls in a window of 0.375..0.55.
        /// </summary>
        static int FindActiveSession(double[] sessionStart, double[] sessionEnd, double date)
        {
            int retValue = -1;
            // The loop runs from the last index down and overwrites the result on each hit, so the
            // lowest matching index wins. sessionStart must have at least as many entries as
            // sessionEnd.
            for (int i = sessionEnd.Length - 1; i >= 0; i--)
            {
                if (sessionStart[i] <= date - (int)date &&
                    date - (int)date <= sessionEnd[i])
                {
                    retValue = i;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Walks the bar file backwards to find the first bar of the latest run of session bars and
        /// returns that bar's date and open. Without session arrays, this is the first bar of the
        /// last calendar day in the file. Returns false, with both outputs NaN, when the file is
        /// missing or empty or a read fails.
        /// </summary>
        public static bool FindSessionStart(string fileName, double[] sessionStart, double[] sessionEnd,
            out double date, out double open)
        {
            date = open = double.NaN;

            if (!File.Exists(fileName))
            {
                return false;
            }

            LockFile(fileName);

            try
            {
                using (BinaryReader binReader = GetReader(fileName))
                {

                    try
                    {
                        // This is the index of the last whole record; -1 means the file holds no
                        // complete record.
                        int rec = (int)(binReader.BaseStream.Length / BarRecordSize) - 1;

                        if (rec == -1)
                        {
                            return false;
                        }

                        int activeSession = -1;
                        double activeSessionDate = double.NaN;
                        double datePrint = 0;
                        for (; rec >= 0; rec--)
                        {
                            binReader.BaseStream.Seek(rec * BarRecordSize, SeekOrigin.Begin);
                            datePrint = binReader.ReadDouble();

                            if (sessionStart != null)
                            {
                                // Trailing bars outside every session are skipped. Reading
                                // backwards, the first bar found inside a session fixes the active
                                // session and its day.
                                if (activeSession == -1)
                                {
                                    if ((activeSession =
                                        FindActiveSession(sessionStart, sessionEnd, datePrint)) == -1)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        activeSessionDate = datePrint;
                                        continue;
                                    }
                                }
                                else
                                {
                                    // Keeps stepping back while bars stay on the same day and at
                                    // or after the active session's start. A bar before the start
                                    // or on another day ends the run. The session end is not
                                    // checked for these earlier bars.
                                    if (sessionStart[activeSession] >
                                        datePrint - (int)datePrint)
                                    {
                                        break;
                                    }
                                    else if ((int)datePrint == (int)activeSessionDate)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // With no sessions, the day of the last bar is taken, and the walk
                                // stops at the first bar from an earlier day.
                                if (double.IsNaN(activeSessionDate))
                                {
                                    activeSessionDate = datePrint;
                                }
                                if ((int)datePrint != (int)activeSessionDate)
                                {
                                    break;
                                }
                            }
                        }

                        // rec now points at the bar that ended the run, or at -1 when the walk
                        // reached the start of the file, so one step forward lands on the first
                        // bar of the run. If no bar fell inside any session, the walk also runs
                        // out and record 0 is returned.
                        rec++;
                        binReader.BaseStream.Seek(rec * BarRecordSize, SeekOrigin.Begin);
                        // Date and open are the first two doubles of a bar record.
                        date = binReader.ReadDouble();
                        open = binReader.ReadDouble();
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            finally
            {
                Aux.UnlockFile(fileName);
            }
            return true;
        }

        /// <summary>
        /// Convenience overload that applies no basis date.
        /// </summary>
        public static void LoadBars(string fileName, bool useSessions,
            List<Session> sessions, int count,
            List<double> date, List<double> open, List<double> high, List<double> low, List<double> close, List<double> volume)
        {
            LoadBars(fileName, useSessions,
            sessions, count,
            date, open, high, low, close, volume, false, 0);
        }

        /// <summary>
        /// Loads up to count bars, newest first from the end of the file, keeping bars that pass
        /// the session filter and, when useBasis is set, are dated strictly before dateBasis. The
        /// lists end in ascending date order. A missing file leaves the lists unchanged.
        /// </summary>
        public static void LoadBars(string fileName, bool useSessions,
            List<Session> sessions, int count,
            List<double> date, List<double> open, List<double> high, List<double> low, List<double> close, List<double> volume,
            bool useBasis, double dateBasis)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            LockFile(fileName);

            try
            {
                using (BinaryReader binReader = GetReader(fileName))
                {
                    long rec = (binReader.BaseStream.Length / BarRecordSize) - 1;

                    // A read failure is swallowed. The lists then keep what was already added,
                    // newest first, because the Reverse calls are skipped.
                    try
                    {
                        double datePrint;
                        // The limit is checked against date.Count, so entries already in date
                        // count toward count. Skipped records still move rec down, so the whole
                        // file may be read when few bars pass the filters.
                        while (count > date.Count && rec >= 0)
                        {
                            binReader.BaseStream.Seek(rec * BarRecordSize, SeekOrigin.Begin);
                            datePrint = binReader.ReadDouble();
                            // The other five doubles are read only for kept bars. The next
                            // iteration seeks afresh, so skipping them does not misalign later
                            // reads.
                            if (!useSessions || IsInSessions(DateTime.FromOADate(datePrint), sessions))
                            {
                                if (!useBasis || datePrint < dateBasis)
                                {
                                    date.Add(datePrint);
                                    open.Add(binReader.ReadDouble());
                                    high.Add(binReader.ReadDouble());
                                    low.Add(binReader.ReadDouble());
                                    close.Add(binReader.ReadDouble());
                                    volume.Add(binReader.ReadDouble());
                                }
                            }                            

                            rec--;
                        }
                        // The loop collected bars newest first, and reversing gives ascending
                        // order. The whole lists are reversed, including any entries that were in
                        // them before the call.
                        date.Reverse();
                        open.Reverse();
                        high.Reverse();
                        low.Reverse();
                        close.Reverse();
                        volume.Reverse();
                    }
                    catch { }
                }
            }
            finally
            {
                UnlockFile(fileName);
            }
        }

        /// <summary>
        /// Convenience overload that applies no basis date.
        /// </summary>
        public static void LoadBars(string fileName, bool useSessions,
            List<Session> sessions, double startDate,
            List<double> date, List<double> open, List<double> high, List<double> low, List<double> close, List<double> volume)
        {
            LoadBars(fileName, useSessions,
            sessions, startDate,
            date, open, high, low, close, volume, false, 0);
        }

        /// <summary>
        /// Loads every bar from the end of the file back to startDate, with the same session and
        /// basis filters as the count overload, and leaves the lists in ascending order.
        /// </summary>
        public static void LoadBars(string fileName, bool useSessions,
            List<Session> sessions, double startDate,
            List<double> date, List<double> open, List<double> high, List<double> low, List<double> close, List<double> volume,
            bool useBasis, double dateBasis)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            LockFile(fileName);

            try
            {
                using (BinaryReader binReader = GetReader(fileName))
                {
                    long rec = (binReader.BaseStream.Length / BarRecordSize) - 1;

                    try
                    {
                        double datePrint;
                        while (rec >= 0)
                        {
                            binReader.BaseStream.Seek(rec * BarRecordSize, SeekOrigin.Begin);
                            datePrint = binReader.ReadDouble();
                            // Stops at the first bar earlier than startDate by more than 0.0001
                            // days, about 8.6 seconds. With startDate 40000.5, a bar at
                            // 40000.49995 is still loaded, and one at 40000.4998 ends the loop.
                            // Stopping here relies on ascending dates in the file.
                            if (startDate > datePrint && Math.Abs(startDate - datePrint) > 0.0001)
                            {
                                break;
                            }
                            if (!useSessions || IsInSessions(DateTime.FromOADate(datePrint), sessions))
                            {
                                if (!useBasis || datePrint < dateBasis)
                                {
                                    date.Add(datePrint);
                                    open.Add(binReader.ReadDouble());
                                    high.Add(binReader.ReadDouble());
                                    low.Add(binReader.ReadDouble());
                                    close.Add(binReader.ReadDouble());
                                    volume.Add(binReader.ReadDouble());
                                }
                            }                            

                            rec--;
                        }
                        date.Reverse();
                        open.Reverse();
                        high.Reverse();
                        low.Reverse();
                        close.Reverse();
                        volume.Reverse();
                    }
                    catch { }
                }
            }
            finally
            {
                UnlockFile(fileName);
            }
        }

        /// <summary>
        /// Compares two OLE Automation dates at the precision of eDateType and returns -1, 0 or 1.
        /// </summary>
        private static int CompareDates(double date1, double date2, EDateType eDateType)
        {
            switch (eDateType)
            {
                // DAY truncates both values to the whole day number, so 40000.1 and 40000.9
                // compare equal.
                case EDateType.DAY:
                    {
                        if ((int)date1 == (int)date2)
                        {
                            return 0;
                        }
                        else if ((int)date1 > (int)date2)
                        {
                            return 1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                // MINUTE drops seconds and milliseconds, so 10:15:05 and 10:15:59 on the same day
                // compare equal.
                case EDateType.MINUTE:
                    {
                        DateTime datePrint = DateTime.FromOADate(date1);
                        DateTime dateCompare = DateTime.FromOADate(date2);

                        datePrint = datePrint.AddSeconds(-datePrint.Second);
                        datePrint = datePrint.AddMilliseconds(-datePrint.Millisecond);
                        dateCompare = dateCompare.AddSeconds(-dateCompare.Second);
                        dateCompare = dateCompare.AddMilliseconds(-dateCompare.Millisecond);

                        if (datePrint == dateCompare)
                        {
                            return 0;
                        }
                        else if (datePrint > dateCompare)
                        {
                            return 1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                // TICK drops only milliseconds, so dates are compared to the whole second.
                case EDateType.TICK:
                    {
                        DateTime datePrint = DateTime.FromOADate(date1);
                        DateTime dateCompare = DateTime.FromOADate(date2);

                        datePrint = datePrint.AddMilliseconds(-datePrint.Millisecond);
                        dateCompare = dateCompare.AddMilliseconds(-dateCompare.Millisecond);

                        if (datePrint == dateCompare)
                        {
                            return 0;
                        }
                        else if (datePrint > dateCompare)
                        {
                            return 1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                // Any other value compares equal, which makes FindRecordRight keep the record
                // FindRecord found.
                default:
                    {
                        return 0;
                    }
            }

        }


        /// <summary>
        /// Loads up to bars session-filtered records forward from the first record at or after
        /// dateBasis at eDateType precision. Reads run in file order, so the lists come out
        /// ascending without a reverse. No cut-off is applied beyond the start position.
        /// </summary>
        public static void LoadBarsMinDate(string fileName, bool useSessions,
            List<Session> sessions, int bars,
            List<double> date, List<double> open, List<double> high, List<double> low, List<double> close, List<double> volume,
            double dateBasis, EDateType eDateType)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            LockFile(fileName);

            try
            {
                using (BinaryReader binReader = GetReader(fileName))
                {                    
                    // FindRecordRight can return the file length; rec then equals maxRecords and
                    // the loop adds nothing.
                    long rec = FindRecordRight(binReader, BarRecordSize, dateBasis, eDateType) / BarRecordSize;


                    long maxRecords = binReader.BaseStream.Length / BarRecordSize;                    

                    try
                    {
                        double dt;
                        // bars counts only kept records; bars outside the sessions are stepped
                        // over without using up the count.
                        while (rec < maxRecords && bars > 0)
                        {
                            binReader.BaseStream.Seek(rec * BarRecordSize, SeekOrigin.Begin);
                            dt = binReader.ReadDouble();
                            if (!useSessions || IsInSessions(DateTime.FromOADate(dt), sessions))
                            {
                                date.Add(dt);
                                open.Add(binReader.ReadDouble());
                                high.Add(binReader.ReadDouble());
                                low.Add(binReader.ReadDouble());
                                close.Add(binReader.ReadDouble());
                                volume.Add(binReader.ReadDouble());
                                bars--;
                            }

                            rec++;
                        }
                    }
                    catch { }
                }
            }
            finally
            {
                UnlockFile(fileName);
            }
        }


        /// <summary>
        /// Loads up to bars session-filtered records, walking backwards from the position of
        /// dateBasis, then reverses them into ascending order.
        /// </summary>
        public static void LoadBarsMaxDate(string fileName, bool useSessions,
            List<Session> sessions, int bars,
            List<double> date, List<double> open, List<double> high, List<double> low, List<double> close, List<double> volume,
            double dateBasis)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            LockFile(fileName);

            try
            {
                using (BinaryReader binReader = GetReader(fileName))
                {
                    // FindRecord gives the exact match or the first later record, and that record
                    // is read first: with dates 1, 2, 3 and dateBasis 2.5, the walk starts at the
                    // bar dated 3.
                    long rec = FindRecord(binReader, BarRecordSize, dateBasis) / BarRecordSize;
                    long maxRecords = binReader.BaseStream.Length / BarRecordSize;
                    // An offset past the end is clamped to the last record. On an empty file rec
                    // becomes -1 and nothing loads.
                    if (rec >= maxRecords)
                    {
                        rec = maxRecords - 1;
                    }

                    try
                    {
                        double dt;
                        while (rec >= 0 && bars > 0)
                        {
                            binReader.BaseStream.Seek(rec * BarRecordSize, SeekOrigin.Begin);
                            dt = binReader.ReadDouble();
                            if (!useSessions || IsInSessions(DateTime.FromOADate(dt), sessions))
                            {
                                date.Add(dt);
                                open.Add(binReader.ReadDouble());
                                high.Add(binReader.ReadDouble());
                                low.Add(binReader.ReadDouble());
                                close.Add(binReader.ReadDouble());
                                volume.Add(binReader.ReadDouble());
                                bars--;
                            }

                            rec--;
                        }
                        date.Reverse();
                        open.Reverse();
                        high.Reverse();
                        low.Reverse();
                        close.Reverse();
                        volume.Reverse();
                    }
                    catch { }
                }
            }
            finally
            {
                UnlockFile(fileName);
            }
        }

        /// <summary>
        /// Returns the date of the last whole tick record.
        /// </summary>
        public static DateTime LastTickDate(string fileName)
        {
            if (!File.Exists(fileName))
            {
                // A missing file gives DateTime.MaxValue here, whereas LastBarDate gives MinValue,
                // so callers must test for the right sentinel.
                return DateTime.MaxValue;
            }

            LockFile(fileName);

            try
            {
                using (BinaryReader binReader = GetReader(fileName))
                {
                    try
                    {
                        long rec = binReader.BaseStream.Length / TickRecordSize - 1;
                        binReader.BaseStream.Seek(TickRecordSize * rec, SeekOrigin.Begin);
                        return DateTime.FromOADate(binReader.ReadDouble());
                    }
                    catch { }
                }
            }
            finally
            {
                UnlockFile(fileName);
            }
            // Reached only when reading failed, for example on an empty file; new DateTime(1, 1,
            // 1) equals DateTime.MinValue. Exceptions from opening the file are not caught and
            // reach the caller.
            return new DateTime(1, 1, 1);
        }

        /// <summary>
        /// Convenience overload that applies no basis date.
        /// </summary>
        public static double LoadTicks(string fileName, bool useSessions,
            List<Session> sessions, int count,
            List<double> date, List<double> price, List<double> volume)
        {
            return LoadTicks(fileName, useSessions,
            sessions, count,
            date, price, volume, false, 0);
        }

        /// <summary>
        /// Loads ticks from the end of the file until at least count dates exist, filtered by
        /// session and, with useBasis, by dateBasis. The stored tick times are replaced: ticks are
        /// grouped by minute, and each group of n ticks gets n dates spread evenly through its
        /// minute. Returns the number of minute groups times Utils.OneMinute, divided by the number
        /// of dates.
        /// </summary>
        public static double LoadTicks(string fileName, bool useSessions,
            List<Session> sessions, int count,
            List<double> date, List<double> price, List<double> volume,
            bool useBasis, double dateBasis)
        {
            if (!File.Exists(fileName))
            {
                return 0;
            }

            double secondsPerDate = 0;

            LockFile(fileName);

            try
            {
                using (BinaryReader binReader = GetReader(fileName))
                {
                    long rec = binReader.BaseStream.Length / TickRecordSize - 1;

                    try
                    {
                        // Grouping state: datePrev is the last kept tick time, countSeconds is the
                        // number of ticks in the open group, dateSeconds is that group's minute
                        // start, eofd is the number of closed groups, and timeChunk is scratch
                        // space for one group's dates.
                        double datePrev = 0;
                        int countSeconds = 0;
                        double dateSeconds = 0;
                        double eofd = 0;
                        List<double> timeChunk = new List<double>();

                        double dateTick;
                        double priceTick;
                        double volumeTick;
                        // Dates are added only when a minute group closes, while prices are added
                        // per tick, so the loop overruns count. Example with count 3 and ticks
                        // read back from 10:02:50, 10:02:10, 10:01:40, 10:01:20, 10:00:30: after
                        // the fifth tick two groups have closed, giving 4 dates, so the loop
                        // stops. The final group then adds one more date, so 5 ticks come back.
                        while (count > date.Count && rec >= 0)
                        {
                            binReader.BaseStream.Seek(TickRecordSize * rec, SeekOrigin.Begin);
                            dateTick = binReader.ReadDouble();
                            if (!useSessions || IsInSessions(DateTime.FromOADate(dateTick), sessions))
                            {
                                // Ticks up to dateBasis plus 0.00001 days, about 0.86 seconds, are
                                // kept. The basis is therefore inclusive with a small tolerance,
                                // unlike the strict cut in LoadBars.
                                if (!useBasis || dateTick <= dateBasis + 0.00001)
                                {
                                    priceTick = binReader.ReadDouble();
                                    volumeTick = binReader.ReadDouble();
                                    // A group closes when the minute-of-hour differs from the
                                    // previous kept tick's; only the Minute field is compared, not
                                    // the hour or day. The countSeconds check skips the first
                                    // tick, whose datePrev of 0 is not a real tick time.
                                    if (DateTime.FromOADate(datePrev).Minute != DateTime.FromOADate(dateTick).Minute &&
                                        countSeconds != 0)
                                    {
                                        eofd++;
                                        for (int i = 0; i < countSeconds; i++)
                                        {
                                            // Spaces the dates Utils.OneMinute / n apart from the
                                            // minute start. For 4 ticks in one minute, they sit at
                                            // 0, 1/4, 2/4 and 3/4 of Utils.OneMinute after the
                                            // minute start.
                                            timeChunk.Add(dateSeconds + i * Utils.OneMinute / countSeconds);
                                        }
                                        countSeconds = 0;
                                        // Reversed so the group's dates run newest first, matching
                                        // the backward reading order of the price and volume
                                        // lists.
                                        timeChunk.Reverse();
                                        date.AddRange(timeChunk);
                                        timeChunk.Clear();
                                    }
                                    // The first tick of a new group sets the group's minute start
                                    // by dropping seconds and milliseconds from the tick time.
                                    if (countSeconds == 0)
                                    {
                                        DateTime time = DateTime.FromOADate(dateTick);
                                        dateSeconds = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0).ToOADate();
                                    }
                                    countSeconds++;
                                    datePrev = dateTick;
                                    price.Add(priceTick);
                                    volume.Add(volumeTick);

                                }

                            }                            
                            rec--;
                        }
                        // Closes the last group, which the loop leaves open.
                        if (countSeconds != 0)
                        {
                            eofd++;
                            for (int i = 0; i < countSeconds; i++)
                            {
                                timeChunk.Add(dateSeconds + i * Utils.OneMinute / countSeconds);
                            }
                            timeChunk.Reverse();
                            date.AddRange(timeChunk);
                            timeChunk.Clear();
                        }
                        // With 3 groups and 5 dates, the result is 0.6 times Utils.OneMinute. When
                        // nothing was loaded this is 0 divided by 0, which gives NaN for doubles.
                        secondsPerDate = Utils.OneMinute * eofd / date.Count;
                        // Turns the newest-first lists into ascending order.
                        date.Reverse();
                        price.Reverse();
                        volume.Reverse();
                    }
                    catch { }
                }
            }
            finally
            {
                UnlockFile(fileName);
            }
            return secondsPerDate;
        }

        /// <summary>
        /// Convenience overload that applies no basis date.
        /// </summary>
        public static double LoadTicks(string fileName, bool useSessions,
            List<Session> sessions, double startDate,
            List<double> date, List<double> price, List<double> volume)
        {
            return LoadTicks(fileName, useSessions,
            sessions, startDate,
            date, price, volume, false, 0);
        }

        /// <summary>
        /// Uses the same minute grouping as the count overload, but loads every tick from the end
        /// of the file back to startDate instead of stopping at a count.
        /// </summary>
        public static double LoadTicks(string fileName, bool useSessions,
            List<Session> sessions, double startDate,
            List<double> date, List<double> price, List<double> volume,
            bool useBasis, double dateBasis)
        {
            if (!File.Exists(fileName))
            {
                return 0;
            }

            double secondsPerDate = 0;

            LockFile(fileName);

            try
            {
                using (BinaryReader binReader = GetReader(fileName))
                {
                    long rec = binReader.BaseStream.Length / TickRecordSize - 1;

                    try
                    {
                        double datePrev = 0;
                        int countSeconds = 0;
                        double dateSeconds = 0;
                        double eofd = 0;
                        List<double> timeChunk = new List<double>();

                        double dateTick;
                        double priceTick;
                        double volumeTick;
                        while (rec >= 0)
                        {
                            binReader.BaseStream.Seek(TickRecordSize * rec, SeekOrigin.Begin);
                            dateTick = binReader.ReadDouble();

                            // Uses the same 0.0001-day tolerance as the bar loader that takes
                            // startDate.
                            if (startDate > dateTick && Math.Abs(startDate - dateTick) > 0.0001)
                            {
                                break;
                            }

                            if (!useSessions || IsInSessions(DateTime.FromOADate(dateTick), sessions))
                            {
                                if (!useBasis || dateTick <= dateBasis + 0.00001)
                                {
                                    priceTick = binReader.ReadDouble();
                                    volumeTick = binReader.ReadDouble();
                                    if (DateTime.FromOADate(datePrev).Minute != DateTime.FromOADate(dateTick).Minute &&
                                        countSeconds != 0)
                                    {
                                        eofd++;
                                        for (int i = 0; i < countSeconds; i++)
                                        {
                                            timeChunk.Add(dateSeconds + i * Utils.OneMinute / countSeconds);
                                        }
                                        countSeconds = 0;
                                        timeChunk.Reverse();
                                        date.AddRange(timeChunk);
                                        timeChunk.Clear();
                                    }
                                    if (countSeconds == 0)
                                    {
                                        DateTime time = DateTime.FromOADate(dateTick);
                                        dateSeconds = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0).ToOADate();
                                    }
                                    countSeconds++;
                                    datePrev = dateTick;
                                    price.Add(priceTick);
                                    volume.Add(volumeTick);
                                }
                            }                            
                            // rec moves down for skipped ticks too, so filtered-out ticks still
                            // advance the walk toward startDate.
                            rec--;
                        }
                        if (countSeconds != 0)
                        {
                            eofd++;
                            for (int i = 0; i < countSeconds; i++)
                            {
                                timeChunk.Add(dateSeconds + i * Utils.OneMinute / countSeconds);
                            }
                            timeChunk.Reverse();
                            date.AddRange(timeChunk);
                            timeChunk.Clear();
                        }
                        secondsPerDate = Utils.OneMinute * eofd / date.Count;
                        date.Reverse();
                        price.Reverse();
                        volume.Reverse();
                    }
                    catch { }
                }
            }
            finally
            {
                UnlockFile(fileName);
            }
            return secondsPerDate;
        }

        /// <summary>
        /// Loads up to bars ticks forward from the first tick at or after dateBasis, compared to
        /// the whole second. It uses the same minute grouping as LoadTicks but reads in file order,
        /// so no final reverse is needed. Returns the same ratio of minute groups to dates.
        /// </summary>
        public static double LoadTicksMinDate(string fileName, bool useSessions,
            List<Session> sessions, int bars,
            List<double> date, List<double> price, List<double> volume,
            double dateBasis)
        {
            if (!File.Exists(fileName))
            {
                return 0;
            }

            double secondsPerDate = 0;

            LockFile(fileName);

            try
            {
                using (BinaryReader binReader = GetReader(fileName))
                {
                    long maxRecords = binReader.BaseStream.Length / TickRecordSize;

                    // This may be the file length when every tick is earlier, which leaves the
                    // loop with nothing to read.
                    long rec = (FindRecordRight(binReader, TickRecordSize, dateBasis, EDateType.TICK)) / TickRecordSize;

                    try
                    {
                        double datePrev = 0;
                        int countSeconds = 0;
                        double dateSeconds = 0;
                        double eofd = 0;
                        List<double> timeChunk = new List<double>();

                        double dateTick;
                        double priceTick;
                        double volumeTick;
                        // Here bars counts ticks and is decremented once per kept tick, so up to
                        // bars prices come back. LoadTicks, by contrast, checks its limit against
                        // the dates of closed groups.
                        while (rec < maxRecords && bars > 0)
                        {
                            binReader.BaseStream.Seek(TickRecordSize * rec, SeekOrigin.Begin);
                            dateTick = binReader.ReadDouble();
                            if (!useSessions || IsInSessions(DateTime.FromOADate(dateTick), sessions))
                            {
                                priceTick = binReader.ReadDouble();
                                volumeTick = binReader.ReadDouble();
                                if (DateTime.FromOADate(datePrev).Minute != DateTime.FromOADate(dateTick).Minute &&
                                    countSeconds != 0)
                                {
                                    eofd++;
                                    for (int i = 0; i < countSeconds; i++)
                                    {
                                        // Each group's dates are generated latest first and
                                        // reversed below, so every appended chunk is ascending and
                                        // follows the forward reading order.
                                        timeChunk.Add(dateSeconds + (countSeconds - 1 - i) * Utils.OneMinute / countSeconds);
                                    }
                                    countSeconds = 0;
                                    timeChunk.Reverse();
                                    date.AddRange(timeChunk);
                                    timeChunk.Clear();
                                }
                                if (countSeconds == 0)
                                {
                                    DateTime time = DateTime.FromOADate(dateTick);
                                    dateSeconds = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0).ToOADate();
                                }
                                countSeconds++;
                                datePrev = dateTick;
                                price.Add(priceTick);
                                volume.Add(volumeTick);
                                bars--;
                            }

                            // rec moves forward for skipped ticks as well, without using up bars.
                            rec++;
                        }
                        if (countSeconds != 0)
                        {
                            eofd++;
                            for (int i = 0; i < countSeconds; i++)
                            {
                                timeChunk.Add(dateSeconds + (countSeconds - 1 - i) * Utils.OneMinute / countSeconds);
                            }
                            timeChunk.Reverse();
                            date.AddRange(timeChunk);
                            timeChunk.Clear();
                        }
                        // No reverse is needed, because the lists are already ascending.
                        secondsPerDate = Utils.OneMinute * eofd / date.Count;
                    }
                    catch { }
                }
            }
            finally
            {
                UnlockFile(fileName);
            }
            return secondsPerDate;
        }

        /// <summary>
        /// Loads up to bars ticks backwards from the FindRecord position for dateBasis, grouping by
        /// minute as LoadTicks does. It reverses them into ascending order before computing the
        /// ratio of minute groups to dates.
        /// </summary>
        public static double LoadTicksMaxDate(string fileName, bool useSessions,
            List<Session> sessions, int bars,
            List<double> date, List<double> price, List<double> volume,
            double dateBasis)
        {
            if (!File.Exists(fileName))
            {
                return 0;
            }

            double secondsPerDate = 0;

            LockFile(fileName);

            try
            {
                using (BinaryReader binReader = GetReader(fileName))
                {
                    // As in LoadBarsMaxDate, the exact match or the first later tick is read
                    // first, and a past-the-end offset is clamped to the last tick.
                    long rec = (FindRecord(binReader, TickRecordSize, dateBasis)) / TickRecordSize;
                    long maxRecords = binReader.BaseStream.Length / TickRecordSize;
                    if (rec >= maxRecords)
                    {
                        rec = maxRecords - 1;
                    }

                    try
                    {
                        double datePrev = 0;
                        int countSeconds = 0;
                        double dateSeconds = 0;
                        double eofd = 0;
                        List<double> timeChunk = new List<double>();

                        double dateTick;
                        double priceTick;
                        double volumeTick;
                        // bars counts kept ticks here as well.
                        while (rec >= 0 && bars > 0)
                        {
                            binReader.BaseStream.Seek(TickRecordSize * rec, SeekOrigin.Begin);
                            dateTick = binReader.ReadDouble();
                            if (!useSessions || IsInSessions(DateTime.FromOADate(dateTick), sessions))
                            {
                                priceTick = binReader.ReadDouble();
                                volumeTick = binReader.ReadDouble();
                                if (DateTime.FromOADate(datePrev).Minute != DateTime.FromOADate(dateTick).Minute &&
                                    countSeconds != 0)
                                {
                                    eofd++;
                                    for (int i = 0; i < countSeconds; i++)
                                    {
                                        timeChunk.Add(dateSeconds + i * Utils.OneMinute / countSeconds);
                                    }
                                    countSeconds = 0;
                                    timeChunk.Reverse();
                                    date.AddRange(timeChunk);
                                    timeChunk.Clear();
                                }
                                if (countSeconds == 0)
                                {
                                    DateTime time = DateTime.FromOADate(dateTick);
                                    dateSeconds = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0).ToOADate();
                                }
                                countSeconds++;
                                datePrev = dateTick;
                                price.Add(priceTick);
                                volume.Add(volumeTick);
                                bars--;
                            }

                            rec--;
                        }
                        if (countSeconds != 0)
                        {
                            eofd++;
                            for (int i = 0; i < countSeconds; i++)
                            {
                                timeChunk.Add(dateSeconds + i * Utils.OneMinute / countSeconds);
                            }
                            timeChunk.Reverse();
                            date.AddRange(timeChunk);
                            timeChunk.Clear();
                        }
                        // Reversing before the division does not change the result, which depends
                        // only on the counts.
                        date.Reverse();
                        price.Reverse();
                        volume.Reverse();
                        secondsPerDate = Utils.OneMinute * eofd / date.Count;
                    }
                    catch { }
                }
            }
            finally
            {
                UnlockFile(fileName);
            }
            return secondsPerDate;
        }

        /// <summary>
        /// Returns true when the time of day of date falls in any session, and an empty list
        /// accepts every time. Only the time-of-day parts of StartTime and EndTime are used,
        /// compared in minutes.
        /// </summary>
        public static bool IsInSessions(DateTime date, List<Session> sessions)
        {
            if (sessions.Count == 0)
            {
                return true;
            }

            foreach (Session session in sessions)
            {
                // A start later than the end marks a session that crosses midnight: 22:00 to 06:00
                // accepts 23:30 and 05:59 but not 06:00. Other sessions accept start <= time <
                // end, so the end minute is excluded and a session whose start equals its end
                // accepts nothing. FindActiveSession, by contrast, includes the end.
                if (session.StartTime.TimeOfDay.TotalMinutes > session.EndTime.TimeOfDay.TotalMinutes)
                {
                    if (session.StartTime.TimeOfDay.TotalMinutes <= date.TimeOfDay.TotalMinutes ||
                        date.TimeOfDay.TotalMinutes < session.EndTime.TimeOfDay.TotalMinutes)
                    {
                        return true;
                    }
                }
                else if (
                    session.StartTime.TimeOfDay.TotalMinutes <= date.TimeOfDay.TotalMinutes &&
                    date.TimeOfDay.TotalMinutes < session.EndTime.TimeOfDay.TotalMinutes)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Selects the precision for CompareDates. Day and Minute are aliases with the same values
        /// as DAY and MINUTE; TICK has no alias.
        /// </summary>
        public enum EDateType { DAY, MINUTE, TICK, Day = DAY, Minute = MINUTE };


        /// <summary>
        /// Shows a modal error box; the call blocks the calling thread until the user closes it.
        /// </summary>
        public static void ShowErrorMessage(string message)
        {
            MessageBox.Show(
                message,
                "Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows a modal warning box and blocks the calling thread until it is closed.
        /// </summary>
        public static void ShowWarningMessage(string message)
        {
            MessageBox.Show(
                message,
                "Warning",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Counts the Monday-to-Friday days from startDate's day through endDate, both included;
        /// holidays are not considered. Friday to the following Monday gives 2, and a start after
        /// the end gives 0.
        /// </summary>
        public static int GetWorkingDays(DateTime startDate, DateTime endDate)
        {
            int retValue = 0;
            // Dropping the time of startDate lets endDate's own day count even when endDate's time
            // of day is earlier than startDate's.
            startDate = startDate.Date;
            while (startDate <= endDate)
            {
                if (startDate.DayOfWeek != DayOfWeek.Saturday &&
                    startDate.DayOfWeek != DayOfWeek.Sunday)
                {
                    retValue++;
                }
                startDate = startDate.AddDays(1);
            }
            return retValue;
        }

        /// <summary>
        /// Only Saturdays and Sundays are treated as non-working.
        /// </summary>
        public static bool IsDayWorking(DateTime date)
        {
            return date.DayOfWeek != DayOfWeek.Saturday &&
                    date.DayOfWeek != DayOfWeek.Sunday;
        }

        /// <summary>
        /// Builds a decimal string from the digits of value and appends cipher as an extra final
        /// digit, then parses it back. The sign prefix is overwritten when the absolute value is
        /// below 1, so negative inputs in that range come back positive.
        /// </summary>
        public static double SetLastCipher(double value, byte cipher)
        {
            string v = value < 0 ? "-" : "";
            value = Math.Abs(value);
            // logValue is the decimal exponent truncated toward zero: 123.456 gives 2, 0.5 gives 0
            // and 0.05 gives -1.
            int logValue = (int)Math.Log10(value);

            if (value < 1)
            {
                v = "0.";
                // Writes the zeros between the decimal point and the first significant digit: one
                // for 0.05, none for 0.5.
                for (int i = 0; i > logValue; i--)
                {
                    v += "0";
                }
                // Scales the value so the generated digits start at its first significant digit:
                // 0.05 is divided by 10^-1.
                value = value / Math.Pow(10, logValue);
                // Ten significant digits are written before cipher, so cipher becomes the eleventh
                // significant digit.
                for (int i = 0; i < 10; i++)
                {
                    value *= 10;
                    v += ((int)value).ToString(CultureInfo.InvariantCulture);
                    value -= (int)value;
                }
                v += cipher.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // For values of 1 or more, dividing by 10^(logValue - 1) leaves an integer part of
                // two digits, or one digit below 10: 123.456 becomes 12.3456.
                int pow = Math.Max(logValue - 1, 0);
                value = value / Math.Pow(10, pow);
                v += ((int)value).ToString(CultureInfo.InvariantCulture);

                // offset is chosen so that the integer part plus the digits written in the loop
                // make ten significant digits before cipher.
                int offset = 10 - ((int)value).ToString(CultureInfo.InvariantCulture).Length;
                value -= (int)value;
                for (int i = 0; i < offset; i++)
                {
                    value *= 10;
                    // The decimal point is placed so the original integer part gets its length
                    // back: for 123.456, it goes after the third digit, giving 123. followed by
                    // the fraction digits.
                    if (Math.Max(logValue - 1, 0) == i)
                    {
                        v += ".";
                    }
                    v += ((int)value).ToString(CultureInfo.InvariantCulture);
                    value -= (int)value;
                }
                v += cipher.ToString(CultureInfo.InvariantCulture);

                // When logValue exceeds 10, trailing zeros restore the integer length: logValue 12
                // appends two zeros after cipher.
                for (int i = 10; i < logValue; i++)
                {
                    v += "0";
                }
            }
            // Parsed with invariant culture to match the '.' written above.
            return double.Parse(v, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads back the digit that SetLastCipher stored, the eleventh significant digit of the
        /// absolute value.
        /// </summary>
        public static byte GetLastCipher(double value)
        {
            value = Math.Abs(value);
            int logValue = (int)Math.Log10(value);
            logValue -= value < 1 ? 11 : 10;  //because (int)Math.Log10(1) = 0;
            // Dividing by 10^logValue moves that digit into the units place: 123.45600007 has
            // logValue 2 - 10 = -8, and multiplying by 10^8 gives 12345600007.
            value = value / Math.Pow(10, logValue);
            // The remainder modulo 10 keeps the units digit and any fraction, and the byte cast
            // truncates the fraction: 12345600007 % 10 gives 7.
            return (byte)(value % 10);
        }
    }
}
