using MSDASC;
using System;

namespace App.Printing
{
    internal sealed class ConnectionPrompt
    {
        public ConnectionPrompt() { }

        /// <summary>
        /// Shows the OLE DB Data Links dialog and returns the built connection string, or an empty
        /// string when no connection comes back.
        /// </summary>
        public static string PromptConnectionString()
        {
            // The Data Links class is created from a CLSID looked up by resource id.
            DataLinks dataLinks = (DataLinks)Activator.CreateInstance(
                Type.GetTypeFromCLSID(new Guid(
                    StringLookup.GetString(15409))));
            ADODB.Connection connection = (ADODB.Connection)dataLinks.PromptNew();
            if (connection == null)
                return string.Empty;
            return connection.ConnectionString;
        }
    }
}
