/*
 * Opens the Data Links dialog for a new connection and returns its connection string, or an empty
 * string when no connection object comes back.
 */
using MSDASC;
using System;

namespace App.Printing
{
    internal sealed class ConnectionPrompt
    {
        public ConnectionPrompt() { }

        public static string PromptConnectionString()
        {
            DataLinks dataLinks = new DataLinks();
            ADODB.Connection connection = (ADODB.Connection)dataLinks.PromptNew();
            if (connection == null)
                return string.Empty;
            return connection.ConnectionString;
        }
    }
}
