namespace LandeVio.UI.Printing
{
    /// <summary>
    /// Writes one entry per finished print job to the print log.
    /// </summary>
    public interface ILogWriter
    {
        /// <summary>
        /// Logs a job printed from a template or a stored print-later job sent to its printer.
        /// </summary>
        void LogPrint(string printer, string template, int labelCount);
    }
}
