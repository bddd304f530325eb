/*
 * Writes timestamped lines to one append-mode text file through static methods that share a single
 * writer, mask, level and lock. Init resolves the path, applies the mask and level through
 * SetSeverityLevel and opens the file. The per-severity helpers go through Write, which filters by
 * mask and level, then DoWrite. Under the lock, DoWrite rotates an oversized file, prints a date
 * line on a new day, writes the header and the message, and flushes. Failures are not thrown to
 * callers but kept in LastError, and HeaderFormat and SimpleSeverityText choose how each header
 * looks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace	LoggerNet
{
    public static class Log
    {
        public const int         MaxLevel = 3;

        /// <summary>
        /// Bit flags: a message passes when its flag shares a bit with the mask. The composites are
        /// unions of single flags: Low 39 is 0x27 = Critical|Error|Log|Except, Medium 111 is 0x6F,
        /// which adds Trace and Warn, and Highest 65535 sets all 16 low bits.
        /// </summary>
        [Flags]
        public enum Severity : int 
        {
		    Critical		= 0x01, // C 
		    Error			= 0x02, // C | S0
		    Log		 		= 0x04, // S1
		    Trace			= 0x08, // S2
		    Debug			= 0x10, // S3
		    Except			= 0x20, // C
            Warn            = 0x40, // C | S0
            Low			    = 39, // (CCg | S0 | S1)    , Critical MB mode - error reporting
            Medium			= 111, // (CCg | S0 | S1 | S2)   , Medium MB mode - warning reporting
            Other		    = 1 << 15,
            Highest		    = 65535,
        }

        /// <summary>
        /// Short names indexed by bit position 0 to 15, used by SeverityToString when it spells out
        /// the set bits of a mask.
        /// </summary>
        private static readonly string[] sSeverityNames =
        {
            "Crt", "Err", "Inf", "Trc", "Dbg", "Exc", "?6?", "?7?", "?8?", "?9?", "?10", "?11", "?12", "?13", "?14", "?15"
        };

        private static string           mLogPathFileName;
        /// <summary>
        /// Mask of enabled flags and the highest level that passes; IsEnabled reads both without
        /// taking the lock.
        /// </summary>
        private static Severity         mSvtMask;
        private static int              mLevel;

        /// <summary>
        /// Guards the writer, rotation and the date line; C# locks are reentrant, so DoWrite may
        /// run from code that already holds this one.
        /// </summary>
        private static readonly object  _sync = new object();

        /// <summary>
        /// Rotation threshold kept in bytes so each write compares against it directly; it is only
        /// set through mMaxSize.
        /// </summary>
        private static long             maxSizeBytes;
        private static int              maxSizeKb;
        public static int mMaxSize
        {
            get { return maxSizeKb; }
            // Stores kilobytes and shifts by 10 to get bytes, so 2048 gives 2,097,152. The cast to
            // long comes before the shift, so large values do not wrap as an int would.
            set
            {
                maxSizeKb = value;
                maxSizeBytes = (long) maxSizeKb << 10;
            }
        }
        private static StreamWriter     mLog;
        /// <summary>
        /// Day of the last date line; DoWrite compares its DayOfYear with today's to decide when to
        /// print a new one.
        /// </summary>
        private static DateTime         mDate;

        /// <summary>
        /// Short texts for single flags, used when SimpleSeverityText is on; combined masks are not
        /// keys and fall back to SeverityToString.
        /// </summary>
        private static Dictionary<Severity, string> mapSev = new Dictionary<Severity, string>();
        /// <summary>
        /// Composite format fed to string.Format with {0} the time, {1} the thread id, {2} the
        /// severity text and {3} the level; the static constructor replaces this value through
        /// HeaderFormat.
        /// </summary>
        private static string           fmtHeader = "{0:yyyy}/{0:MM}/{0:dd} {0:HH}:{0:mm}:{0:ss}.{0:fff}|{2}({3:00})|  ";
        /// <summary>
        /// Process id read once in the static constructor and written into the header format as
        /// literal text.
        /// </summary>
        private static string           sPid;

        /// <summary>
        /// Last exception caught anywhere in the class; each new failure overwrites it and nothing
        /// clears it.
        /// </summary>
        private static Exception _exception = null;

        static Log()
        {
                    mapSev[Severity.Critical] = "Crit";
                    mapSev[Severity.Error]    = "Erro";
                    mapSev[Severity.Log]      = "Info";
                    mapSev[Severity.Trace]    = "Trac";
                    mapSev[Severity.Debug]    = "Verb";
                    mapSev[Severity.Except]   = "Excpt";
                    mapSev[Severity.Warn]     = "Warn";
                    mapSev[Severity.Other]    = "Othr";

                    sPid = Process.GetCurrentProcess().Id.ToString();
                    SimpleSeverityText = false;
                    // Set after sPid so that %PID% is replaced with the real id; this layout has
                    // no %LVL%, so the level is not printed.
                    HeaderFormat = "%yyyy%/%MM%/%dd% %HH%:%mm%:%ss%.%fff%|%PID%|%TID%|%SEV%|";
        }

        public static bool IsOpened
        {
            get
            {
                // Read under the lock so the answer matches the writer state set by Init, Close
                // and rotation.
                lock (_sync)
                {
                    return mLog != null;
                }
            }
        }

		/// <summary>
		/// Exceptions from Init, DoWrite, rotation and folder creation land here instead of being
		/// thrown.
		/// </summary>
		public static Exception LastError {get { return _exception; }}

        public static bool Init(string logFile, Severity mask, int verbosity)
		{
            lock (_sync)
            {

                try
                {
                    // The size is in kilobytes, so anything under 2048 KB, including the default
                    // 0, is raised before any write can trigger rotation.
                    if (mMaxSize < 2048)
                    {
                        mMaxSize = 2048;
                    }

                    // Applied before the file opens; with a zero mask the file is still opened
                    // below, but Write then filters out every message.
                    SetSeverityLevel(mask, verbosity);
                    string logPathFileName = Path.GetFullPath(logFile);
                    Directory.CreateDirectory(Path.GetDirectoryName(logPathFileName));
                    // Set to yesterday so the first DoWrite sees a different day and prints a date
                    // line for this session.
                    mDate = DateTime.Now.Subtract(TimeSpan.FromDays(1d));
                    // A second Init keeps the open writer and its earlier path; the new logFile
                    // only gets its directory created.
                    if (mLog == null)
                    {
                        mLogPathFileName = logPathFileName;
                        mLog = CreateStreamWriter(mLogPathFileName);
                        // DoWrite is called directly, so these markers are written whatever the
                        // mask and level.
                        DoWrite(Severity.Log, 3, "Log is created");
                    }
                    else
                    {
                        DoWrite(Severity.Log, 3, "Log is continued");
                    }

                    return true;
                }
                catch (Exception e)
                {
                    _exception = e;
                    // Leaves the class closed, so later writes are skipped by the null check in
                    // Write.
                    Close();
                }

                return false;
            }

        }

        public static void Close()
        {
			          // MSG  Close log file.

            lock (_sync)
            {
                // On an already closed log the null check makes this do nothing.
                mLog?.Dispose();
                mLog = null;
            }
        }

        public static bool IsEnabled(Severity s, int level)
        {
            // Both tests must pass. With mask Low and verbosity 3, Error at level 1 passes, Trace
            // fails on the mask, and Debug at level 10 fails on both.
            return ((s & mSvtMask) != 0) && level <= mLevel;
        }

        public static void Write(Severity s, int level, string msg, params object[] varArgs)
        {
            // Filters before taking the lock, so disabled messages cost no formatting or locking.
            if (mLog != null && IsEnabled(s, level)) 
                DoWrite(s, level, msg, varArgs);
        }

        private static void DoWrite(Severity s, int level, string msg, params object[] varArgs)
        {
                    // add time (short), pid to trace

            try
            {
                lock (_sync)
                {
                    // Runs first so an oversized file is moved aside before this line is added;
                    // rotation calls DoWrite again, which re-enters this lock.
                    CheckRotation(mLogPathFileName);

                    // Only the day of year is compared, so the date line appears with the first
                    // write after midnight, not at midnight itself.
                    if (mDate.DayOfYear != DateTime.Now.DayOfYear)
                    {
                        mDate = DateTime.Now;
                        PrintDate();
                    }

                    WriteHeader(s, level);
                    string sMsg = msg;
                    // Formatting happens only when arguments are given, so braces in a plain
                    // message are written as they are; a bad format string yields a usage-error
                    // line instead of an exception.
                    if (varArgs.Length > 0)
                    {
                        try
                        {
                            sMsg = string.Format(msg, varArgs);
                        }
                        catch (Exception e) //-V2009
                        {
                            sMsg = "LOG USAGE ERROR: msg:'" + msg + "', Exception:" + e;
                        }
                    }

                    mLog.WriteLine(sMsg);
                    // Flushed per line so each message reaches the file before DoWrite returns.
                    mLog.Flush();
                }
            }
            catch (Exception e)
            {
                // Write errors are kept in LastError and not rethrown to the caller.
                _exception = e;
            }
        }

        /// <summary>
        /// When true, headers show the short map text such as Crit for single flags; when false
        /// they use the bit-name form from SeverityToString, such as Crt.
        /// </summary>
        public static bool SimpleSeverityText { get; set; }

        public static string HeaderFormat
        {
            get => fmtHeader;
            // Turns %token% placeholders into format items once: %PID% becomes the literal process
            // id, %TID% {1}, %SEV% {2} and %LVL% {3:00}, a two-digit level. Unknown tokens stay as
            // text, and literal braces must be doubled because the result goes to string.Format.
            set => fmtHeader = value.
                Replace("%yyyy%", "{0:yyyy}").
                Replace("%yy%", "{0:yy}").
                Replace("%MM%", "{0:MM}").
                Replace("%dd%", "{0:dd}").
                Replace("%HH%", "{0:HH}").
                Replace("%mm%", "{0:mm}").
                Replace("%ss%", "{0:ss}").
                Replace("%fff%", "{0:fff}").
                Replace("%PID%", sPid).
                Replace("%TID%", "{1}").
                Replace("%SEV%", "{2}").
                Replace("%LVL%", "{3:00}");
        }

        private static void WriteHeader(Severity s, int lvl)
        {
            DateTime d = DateTime.Now;
            string sev = "";
            if (SimpleSeverityText)
                sev = SimpleSeverityString(s);
            else
                sev = SeverityToString(s);

            // The thread id is padded to four digits, so thread 7 prints as 0007; all four
            // arguments are passed even if the format uses fewer.
            mLog.Write(string.Format(fmtHeader, d, Thread.CurrentThread.ManagedThreadId.ToString("d4"), sev, lvl));
        }

        /// <summary>
        /// Stores the mask and level without the lock, then acts on the file. A zero mask writes a
        /// closing note if the file is open and then closes it; any other mask reopens a log closed
        /// earlier when a path is known, and records the new mask, e.g. Critical|Error as Crt+Err.
        /// </summary>
        public static void SetSeverityLevel(Severity s, int level)
        {
                    // MSG  Set mask of enabled groups and log levels
            mSvtMask = s;
            mLevel = level;

            if ((int) s == 0)
            {
                if (mLog != null)
                {
                    DoWrite(Severity.Log, 3, "Log is turned off");
                }
                Close();
                return;
            }

            lock (_sync)
            {
                if (mLog == null && !string.IsNullOrEmpty(mLogPathFileName))
                {
                    mLog = CreateStreamWriter(mLogPathFileName);
                    DoWrite(Severity.Log, 3, "Log is continued.");
                }
                if (mLog != null)
                {
                    DoWrite(Severity.Log, 3, "Log verbosity is set to {0}", SeverityToString(s));
                }
            }
        }

        /// <summary>
        /// ORs space-separated flag names, so "Error Warn" gives 0x42. Tokens that do not parse,
        /// including names in the wrong case, are skipped, and an empty string enables all flags.
        /// Unlike the other overload, this one only sets the fields and never opens, closes or
        /// logs.
        /// </summary>
        public static void SetSeverityLevel(string severity, int level)
        {

                            // MSG  Set mask of enabled groups and log levels

            if (!string.IsNullOrEmpty(severity))
            {
                string[] sSvt = severity.Split(' ');
                Severity svt = (Severity) 0;
                foreach (var l in sSvt)
                {
                    if (Enum.TryParse(l, out Severity o))
                    {
                        svt |= o;
                    }
                }

                mSvtMask = svt;
            }
            else
            {
                mSvtMask = Severity.Highest;
            }

            mLevel = level;
        }

        /// <summary>
        /// Level 0, so any verbosity of zero or more lets it through when Critical is in the mask.
        /// </summary>
        public static void Critical(string msg, params object[] varArgs)
        {
			          // MSG System crashes, fatal errors, emergency state. On development time - post mortems
            Write(Severity.Critical, 0, msg, varArgs);
        }

        /// <summary>
        /// Level 1.
        /// </summary>
        public static void Error(string msg, params object[] varArgs)
        {
			          //  MSG Software errors. On development time - testing erroneous actions
            Write(Severity.Error, 1, msg, varArgs);
        }

        /// <summary>
        /// Level 3, the same as Warn and Exception.
        /// </summary>
        public static void Info(string msg, params object[] varArgs)
        {
			       // MSG  Information. Log by default


            Write(Severity.Log, 3, msg, varArgs);
        }

        public static void Warn(string msg, params object[] varArgs)
        {
			       // MSG  Warnings. Processes doing something. (strange behaviour).

            Write(Severity.Warn, 3, msg, varArgs);
        }

        /// <summary>
        /// Level 5, so it needs a verbosity of at least 5 as well as Trace in the mask.
        /// </summary>
        public static void Trace(string msg, params object[] varArgs)
        {
            Write(Severity.Trace, 5, msg, varArgs);
        }

        /// <summary>
        /// Level 10, the highest used here, so only a verbosity of 10 or more lets it through.
        /// </summary>
        public static void Debug(string msg, params object[] varArgs)
        {

			          // MSG  Diagnostic information (trace, steps, flags). On production 
			          // MSG  time - debugging under known conditions. Log by default on acceptance
			          // MSG  testing

            Write(Severity.Debug, 10, msg, varArgs);
        }

        /// <summary>
        /// Writes the full exception text as a finished message, so no string.Format is applied to
        /// it.
        /// </summary>
        public static void Exception(Exception e)
        {
			          // MSG  To print Exceptions (usually, scenario error reports).

            Write(Severity.Except, 3, e.ToString());
        }

        /// <summary>
        /// Combined masks are not map keys, so they fall back to SeverityToString.
        /// </summary>
        public static string SimpleSeverityString(Severity s) 
        {
            return mapSev.TryGetValue(s, out string v) && v != null ? v : SeverityToString(s);
        }

        public static string SeverityToString(Severity s)
        {
            // Only the low 16 bits are examined. The named composites are checked first so their
            // exact values print as words; any other value lists its set bits in ascending order
            // joined by "+", so 0x09 gives Crt+Trc.
            ushort eu = (ushort) s;
            if (eu == 0)
            {
                return "None";
            }

            if (s == Severity.Highest)
            {
                return "Verbose";
            }

            if (eu == (ushort) Severity.Low)
            {
                return "Low";
            }

            if (s == Severity.Medium)
            {
                return "Medium";
            }

            ushort bit = 1;
            string ss = "";
            for (int i = 0; i < 16; i++)
            {
                if ((eu & bit) != 0)
                {
                    if (ss.Length > 0)
                    {
                        ss += "+";
                    }

                    ss += sSeverityNames[i];
                }

                bit <<= 1;
            }

            return ss;
        }

        public static void PrintDate()
        {
            if (mLog != null)
            {
                // Written without a header or any mask check; the dashes take the place of the
                // timestamp column.
                mLog.WriteLine("------------|Inf(00)|  Date: " + mDate);
                mLog.Flush();
            }
        }

        private static StreamWriter CreateStreamWriter(string path) //-V2010
        {
            // Opens in append mode, creating the file if needed, so the stream position starts at
            // the current file length; CheckRotation relies on that to measure size.
            return File.AppendText(path);
        }

        /// <summary>
        /// Past the byte limit, the writer is closed, the file is moved to
        /// Backup\yyyyMMdd\name.HHmmss.ext beside the log, and a new file is opened at the original
        /// path. A backup from the same second is deleted first because File.Move does not
        /// overwrite. Returns true only when a rotation finished.
        /// </summary>
        private static bool CheckRotation(string path)
        {
            try
            {
                if (mLog.BaseStream.Position > maxSizeBytes)
                {
                    mLog.Dispose();
                    mLog = null;

                    var t = DateTime.Now;
                    string backup = Path.Combine(Path.GetDirectoryName(path), "Backup", t.ToString("yyyyMMdd"));
                    MakeFolder(backup);

                    // For logs\app.log rotated at 14:05:09 this gives logs\Backup\<day
                    // folder>\app.140509.log.
                    backup = Path.Combine(backup, Path.GetFileNameWithoutExtension(path) + "." + t.ToString("HHmmss") + Path.GetExtension(path));

                    if (File.Exists(backup))
                    {
                        File.Delete(backup);
                    }

                    File.Move(path, backup);
                    mLog = CreateStreamWriter(mLogPathFileName);
                    // This DoWrite re-enters CheckRotation, but the new file is nearly empty, so
                    // it does not rotate again.
                    DoWrite(Severity.Log, 3, "Log is continued");
                    return true;
                }
            }
            catch (Exception e)
            {
                _exception = e;
                // When rotation fails the log is reopened on the original file and goes on there.
                Close();
                mLog = CreateStreamWriter(mLogPathFileName);
            }

            return false;
        }

        /// <summary>
        /// Returns false and records the error instead of throwing; if the folder is still missing,
        /// the File.Move that follows throws into CheckRotation's catch.
        /// </summary>
        private static bool MakeFolder(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception e)
            {
                _exception = e;
                Exception(e);
                return false;
            }

            return true;
        }
    }
}
