/*
 * Instance logger that writes timestamped lines to one append-mode file, with its own
 * namespace-level Severity enum and a mask filter but no verbosity level. Init closes any previous
 * file, opens the new one and writes a start marker. The helper methods go through Write, which
 * checks the mask, then DoWrite. Under the instance lock, DoWrite rotates the file past MaxSize,
 * writes the header and message, and flushes. Internal notes go through DoWriteAndFlush and skip
 * the mask, and errors are swallowed instead of thrown or stored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Diagnostics.Contracts;
using System.Threading;

namespace	LoggerNet
{
    /// <summary>
    /// Not marked [Flags] yet used as a mask: Low 39 and Medium 111 are unions of the single
    /// values, Highest 65535 sets all 16 low bits, and unnamed unions print as numbers through
    /// ToString.
    /// </summary>
    public enum Severity : int 
    {
		Disabled		= 0x00, // CCg 
		Critical		= 0x01, // CCg 
		Error			= 0x02, // CCg | S0
		Log		 		= 0x04, // S1
		Trace			= 0x08, // S2
		Debug			= 0x10, // S3
		Except			= 0x20, // CCg
        Warn            = 0x40,
        Low			    = 39,
        Medium			= 111,
        Highest			= 65535,
    }

    public class Log2
    {
        /// <summary>
        /// Limit in kilobytes; the setter derives the byte limit that DoCheckRotation uses, e.g.
        /// 2048 becomes 2,097,152.
        /// </summary>
        private uint _maxSizeKb;
        public uint MaxSize
        {
            get => _maxSizeKb;
            set
            {
                // MSG  Set max size for log before rotation. size is in kiB
                _maxSizeKb = value;
                // Widened to ulong before the shift, so limits above 4 GB do not wrap.
                _maxSizeBytes = (ulong) _maxSizeKb << 10; // convert to bytes
            }
        }
        private ulong _maxSizeBytes;

        private string _logPathFileName;

        /// <summary>
        /// Per-instance lock guarding _log; it is reentrant, so Close and DoWrite may run while it
        /// is already held.
        /// </summary>
        private readonly object _sync = new object();
        private StreamWriter _log;

        /// <summary>
        /// Composite format with {0} the time, {1} the thread id and {2} the severity text; this
        /// class has no level item.
        /// </summary>
        private string _fmtHeader = "{0:yyyy}/{0:MM}/{0:dd} {0:HH}:{0:mm}:{0:ss}.{0:fff}|{2}|  ";
        /// <summary>
        /// Set by HeaderFormat when the format holds {1}, so WriteHeader reads the thread id only
        /// if it will be shown.
        /// </summary>
        private bool _tidIsUsed;
        /// <summary>
        /// Process id shared by all instances, captured once in the static constructor.
        /// </summary>
        private static string _sPid;

        /// <summary>
        /// Names for single values; anything else falls back to the enum's own ToString.
        /// </summary>
        static readonly Dictionary<Severity, string> mapSev = new Dictionary<Severity, string>
        {
            [Severity.Critical] = "Crit",
            [Severity.Error] =    "Erro",
            [Severity.Log] =      "Info",
            [Severity.Trace] =    "Trac",
            [Severity.Debug] =    "Verb",
            [Severity.Except] =   "Excpt",
            [Severity.Warn] =     "Warn",
        };

        static Log2()
        {
            _sPid =  Process.GetCurrentProcess().Id.ToString();
        }

        public bool IsOpened
        {
            get
            {
                lock (_sync)
                {
                    return _log != null;
                }
            }
        }

        /// <summary>
        /// Starts at 0, Disabled, so Write passes nothing until SetSeverityLevel is called, while
        /// internal notes still reach the file.
        /// </summary>
        Severity _svtMask;

        public string HeaderFormat
        {
            get => _fmtHeader;
            set
            {
                // Same tokens as the static logger minus %LVL%; the process id goes in as literal
                // text, and literal braces must be doubled since the result goes to string.Format.
                var res = value;

                res = res.Replace("%yyyy%", "{0:yyyy}");
                res = res.Replace("%yy%", "{0:yy}");
                res = res.Replace("%MM%", "{0:MM}");
                res = res.Replace("%dd%", "{0:dd}");

                res = res.Replace("%HH%", "{0:HH}");
                res = res.Replace("%mm%", "{0:mm}");
                res = res.Replace("%ss%", "{0:ss}");
                res = res.Replace("%fff%", "{0:fff}");

                res = res.Replace("%PID%", _sPid);
                res = res.Replace("%TID%", "{1}");
                res = res.Replace("%SEV%", "{2}");

                _fmtHeader = res;
                _tidIsUsed = res.Contains("{1}");
            }
        }

        public void Close()
        {
			          // MSG  Close log file. 

            lock (_sync)
            {
                // The closing note is written before disposal; on a closed log DoWrite finds no
                // writer, so nothing happens.
                DoWriteAndFlush(Severity.Log, "Log is closed");
                _log?.Dispose();
                _log = null;
            }
        }

        public bool IsEnabled(Severity s)
        {
            // Only the mask is tested; mask Low passes Error 0x02 but not Trace 0x08.
            return (s & _svtMask) != 0;
        }

        public void SetSeverityLevel(Severity s)
        {
            // An unchanged mask returns before any note is written.
            if (s == _svtMask)
            {
                return;
            }

            // Written through DoWriteAndFlush before the switch, so the note appears even when
            // either mask excludes Log; Error|Warn prints as 66.
            DoWriteAndFlush(Severity.Log, "New Severity is set {0}", s);
            _svtMask = s;

            // A zero mask closes the file, which adds a "Log is closed" line; any other mask
            // reopens a file closed earlier if Init has set a path.
            if ((int) s == 0)
            {
                Close();
                return;
            }

            lock (_sync)
            {
                if (_log == null && !string.IsNullOrEmpty(_logPathFileName))
                {
                    _log = CreateStreamWriter(_logPathFileName);
                    DoWriteAndFlush(Severity.Log, "Log is continued");
                }
            }

        }

        public void SetSeverityLevel(string severity)
        {

                            // MSG  Set mask of enabled groups and log levels

            if (!string.IsNullOrEmpty(severity))
            {
                // Parses names such as "Error Warn" into 0x42, skips tokens that do not parse, and
                // routes the result through SetSeverityLevel, so closing and reopening apply; an
                // empty string enables everything.
                string[] sSvt = severity.Split(' ');
                Severity svt = (Severity) 0;
                foreach (var l in sSvt)
                {
                    if (Enum.TryParse(l, out Severity o))
                    {
                        svt |= o;
                    }
                }
                SetSeverityLevel(svt);
            }
            else
            {
                SetSeverityLevel(Severity.Highest);
            }
        }

        public bool Init(string logFile)
		{
            lock (_sync)
            {
                try
                {
                    // Closing first means a repeated Init writes "Log is closed" to the old file
                    // before switching paths.
                    Close();
                    if (MaxSize < 2048)
                    {
                        // A limit under 2048 KB, including the default 0, is raised before the
                        // file opens.
                        MaxSize = 2048;
                    }

                    string logPathFileName = Path.GetFullPath(logFile);
                    Directory.CreateDirectory(Path.GetDirectoryName(logPathFileName));

                    _logPathFileName = logPathFileName;
                    _log = CreateStreamWriter(_logPathFileName);

                    // Written directly, so the start marker appears whatever the mask.
                    DoWriteAndFlush(Severity.Log, "------------|Log is started");

                    return true;
                }
                catch (Exception)
                {
                    // The exception is dropped: a false return is the only sign of failure, and
                    // the instance stays closed.
                    Close();
                }

                return false;
            }
        }

        public void Write(Severity s,  string msg, params object[] varArgs)
        {
            // Checked without the lock as a quick exit; DoWrite checks _log again inside it.
            if (_log != null && IsEnabled(s)) 
                DoWriteAndFlush(s, msg, varArgs);
        }

        /// <summary>
        /// Internal messages use this path, which skips the mask check in Write.
        /// </summary>
        void DoWriteAndFlush(Severity s, string msg, params object[] varArgs)
        {
            DoWrite(s, msg, varArgs);
        }

        private void DoWrite(Severity s, string msg, params object[] varArgs)
        {
                    // add time (short), pid to trace

            if (_log == null)
            {
                return;
            }


            // Any failure while writing is swallowed, so logging never throws to the caller.
            try
            {
                lock (_sync)
                {
                    // Checked again under the lock because another thread may have closed the log
                    // since the first check.
                    if (_log == null)
                    {
                        return;
                    }

                    // Runs before the header so an oversized file is moved aside first; its own
                    // note re-enters this method under the same lock, and the fresh file is too
                    // small to rotate again.
                    DoCheckRotation();

                    WriteHeader(s);
                    string sMsg = msg;
                    // Formatting happens only when arguments are given, so braces in a plain
                    // message stay literal; a bad format yields a usage-error line instead of an
                    // exception.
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

                    _log.WriteLine(sMsg);

                    _log.Flush();
                }
            }
            catch (Exception)
            {
            }
        }

        public void Critical(string msg, params object[] varArgs)
        {
			          // MSG System crashes, fatal errors, emergency state. On development time - post mortems
            Write(Severity.Critical, msg, varArgs);
        }

        public void Error(string msg, params object[] varArgs)
        {
			          //  MSG Software errors. On development time - testing erroneous actions
            Write(Severity.Error, msg, varArgs);
        }

        /// <summary>
        /// Uses the Log flag, shown as Info in headers.
        /// </summary>
        public void Info(string msg, params object[] varArgs)
        {
			       // MSG  Information. Log by default
            Write(Severity.Log, msg, varArgs);
        }

        public void Warn(string msg, params object[] varArgs)
        {
			       // MSG  Warnings. Processes doing something. (strange behaviour).
            Write(Severity.Warn, msg, varArgs);
        }

        public void Trace(string msg, params object[] varArgs)
        {
            Write(Severity.Trace, msg, varArgs);
        }

        public void Debug(string msg, params object[] varArgs)
        {
			          // MSG  Diagnostic information (trace, steps, flags). On production 
			          // MSG  time - debugging under known conditions. Log by default on acceptance
			          // MSG  testing
            Write(Severity.Debug, msg, varArgs);
        }

        /// <summary>
        /// Writes the full exception text as a finished message, so no formatting is applied.
        /// </summary>
        public void Exception(Exception e)
        {
			          // MSG  To print Exceptions (usually, scenario error reports).
            Write(Severity.Except, e.ToString());
        }

        void WriteHeader(Severity s)
        {
            DateTime d = DateTime.Now;
            // An unused thread slot gets an empty string; when {1} is in the format, thread 7
            // prints as 0007.
            _log.Write(string.Format(_fmtHeader, d, _tidIsUsed ? Thread.CurrentThread.ManagedThreadId.ToString("d4") : "",  SimpleSeverityString(s)));
        }

        /// <summary>
        /// Single values map to short names such as Crit; others use ToString, giving Low for 39
        /// and 66 for Error|Warn.
        /// </summary>
        static string SimpleSeverityString(Severity s)
        {
            if (mapSev.TryGetValue(s, out string v))
            {
                return v;
            }

            return s.ToString();
        }

        private StreamWriter CreateStreamWriter(string path) //-V2010
        {
            // Append mode puts the stream position at the end of the existing file, so the
            // position check in DoCheckRotation measures the whole file.
            return File.AppendText(path);
        }

        private void DoCheckRotation()
        {
            try
            {
                // Past the limit, the writer is flushed and closed, the file is moved to
                // Backup\yyyyMMdd\name.HHmmss.ext beside it, and a new file is opened at the
                // original path; a same-second backup is deleted first because File.Move does not
                // overwrite.
                if ((ulong)_log.BaseStream.Position > _maxSizeBytes)
                {
                    _log.Flush();
                    _log.Dispose();
                    _log = null;

                    var t = DateTime.Now;

                    string path = Path.Combine(Path.GetDirectoryName(_logPathFileName), "Backup", t.ToString("yyyyMMdd"));
                    MakeFolder(path);
                    path = Path.Combine(path, Path.GetFileNameWithoutExtension(_logPathFileName) + "." + t.ToString("HHmmss") + Path.GetExtension(_logPathFileName));
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }

                    File.Move(_logPathFileName, path);
                    _log = CreateStreamWriter(_logPathFileName);
                    DoWriteAndFlush(Severity.Log, "Log is continued");
                }
            }
            catch
            {
                // If the reopen below also throws, the exception reaches the catch in DoWrite with
                // _log null, and writes are skipped until Init or a mask change reopens the file.
                _log?.Dispose();
                _log = null;
                // The move or the reopen failed: writing goes on in the original file.
                _log = CreateStreamWriter(_logPathFileName);
            }
        }

        /// <summary>
        /// Errors are ignored here; a missing folder makes the File.Move that follows throw into
        /// the catch in DoCheckRotation.
        /// </summary>
        private void MakeFolder(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch
            {
            }
        }
    }
}
