namespace LandeVio.UI.Printing
{
    /// <summary>
    /// Writes one entry per finished print job to the print log.
    /// </summary>
    public interface ILogWriter
    {
        /// <summary>
        /// Logs a job printed directly from a template.
        /// </summary>
        void LogPrint(string printer, string template, int labelCount);

        /// <summary>
        /// Logs a stored print-later job sent to its printer.
        /// </summary>
        void Log(string printer, string type, int labels);
    }
}
