/*
 * Formats one tab-separated line per print job (local date, time, two codes and a label count) and
 * appends it as UTF-8 to a fixed-name file in a given folder. WriteLogEntry builds the line, and
 * WriteLog creates the folder, opens the file and moves to its end. WriteLog writes a column
 * header first only while the file is still empty. Any failure is reported to the class logger and
 * not rethrown, so callers never see logging errors.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using LandeVio.Core;
using LandeVio.UI.Printing;

namespace App.Printing
{
  /// <summary>
  /// Appends one tab-separated line per print job to EVMERIA_LOG.txt in the configured folder.
  /// </summary>
  internal sealed class FileLogWriter : ILogWriter
  {
    private readonly string logDirectory;
	
    public FileLogWriter(string _logDirectory)
    {
      // Rejecting a null or empty folder here lets WriteLog combine paths without checking.
      if (string.IsNullOrEmpty(_logDirectory)) throw new ArgumentNullException("_logDirectory");

      this.logDirectory = _logDirectory;
    }

    private static readonly Common.Logging.ILog log = Common.Logging.LogManager.GetCurrentClassLogger();

    public void LogPrint(string printer, string template, int labelCount)
    {
      WriteLogEntry(template, printer, labelCount);
    }

    public void WriteLogEntry(string articleCode, string customerCode, int totalLablelCount)
    {
      StringBuilder message = new StringBuilder();
      DateTime now = DateTime.Now;
      message.Append(now.ToString("dd.MM.yyyy"));
      message.Append("\t");
      message.Append(now.ToString("HH:mm:ss"));
      message.Append("\t");
      message.Append(articleCode);
      message.Append("\t");
      message.Append(customerCode);
      message.Append("\t");
      message.Append(totalLablelCount);
      message.Append("\r\n");

      WriteLog(message.ToString());
    }


    private void WriteLog(string message)
    {
      string logFileName = Path.Combine(logDirectory, "EVMERIA_LOG.txt");

      try
      {
        Directory.CreateDirectory(logDirectory);
        using (FileStream stream = File.OpenWrite(logFileName))
        {
          // File.OpenWrite keeps existing content but starts at position 0, so seeking to the end
          // makes each write append instead of overwriting earlier lines.
          var seekPosition = stream.Seek(0, SeekOrigin.End);

          // Length is zero only for a new or emptied file, so the header goes in once, ahead of
          // the first entry.
          if (stream.Length == 0)
          {
            WriteHeader(stream);
          }

          WriteMessageToStart(message, stream);
        }
      }
      catch (Exception ex)
      {
        log.Error(m => m("{0}", ex));
      }
    }

    private static void WriteHeader(Stream stream)
    {
      // The header ends its own line, so the first entry starts on the next one.
      WriteMessageToStart("Tarih\tSaat\tMALZEME KODU\tMÜŞTERİ KODU\tBAS\r\n", stream);
    }


    private static void WriteMessageToStart(string message, Stream logStream)
    {
      byte[] mesaj = System.Text.Encoding.UTF8.GetBytes(message.ToCharArray());

      // Bytes go at the stream's current position, which is the end here.
      logStream.Write(mesaj, 0, mesaj.Length);
    }
  }
}
