/*
 * Records and enforces seat use for network licenses. Each public method resolves the license
 * manager from the Unity container. When the license is not a network one, each method either does
 * nothing or reports that a seat is free. For a network license it creates a new SeatRecordStore,
 * which reads the connection settings and opens its own SqlConnection for every call. The store
 * then either inserts a record tagged with a client Guid, or counts the rows returned by a query
 * and compares that count with the licensed seat count.
 */
using Common.Logging;
using System;
using System.Configuration;
using System.Data.SqlClient;
using Microsoft.Practices.Unity;
using LandeVio.UI.Licensing;

namespace App.Printing
{
    internal sealed class SeatLicenseChecker : SeatCheckBase
    {
        private readonly IUnityContainer container;

        public SeatLicenseChecker(IUnityContainer container)
        {
            this.container = container;
        }

        private static readonly ILog logger = LogManager.GetCurrentClassLogger();

        public void RecordSeats()
        {
            var licmanager = container.Resolve<ILicenseManager>();
            // Only network licenses track seats, so other licenses leave the database untouched.
            if (licmanager.IsNetwork == false)
            {
                return;
            }
            int seats = licmanager.Seats;
            var p = new SeatRecordStore(container);
            // The lambda overload passes formatting to the logger, so the message need not be
            // built when debug output is off.
            logger.Debug(msg => msg("Seats: {0}.", seats));
            p.InsertSeatRecord(seats);
        }

        public void RegisterMachine()
        {
            var licmanager = container.Resolve<ILicenseManager>();
            if (licmanager.IsNetwork == false)
            {
                return;
            }
            var p = new SeatRecordStore(container);
            p.InsertMachineRecord();
        }

        public bool HasAvailableSeat()
        {
            var licmanager = container.Resolve<ILicenseManager>();
            if (licmanager.IsNetwork == false)
            {
                // A non-network license is never limited by seats, so a seat is always available.
                return true;
            }
            // Ok license is Network
            var seats = licmanager.Seats;
            var p = new SeatRecordStore(container);
            return p.IsWithinSeatLimit(seats);
        }

        /// <summary>
        /// This short-lived helper is created anew for each check and reads
        /// ConnectionStringSettings from the container once, in its constructor.
        /// </summary>
        private sealed class SeatRecordStore
        {
            private readonly IUnityContainer container;

            private readonly ConnectionStringSettings connectionstringsettings;

            public SeatRecordStore(IUnityContainer container)
            {
                this.container = container;
                connectionstringsettings = container.Resolve<ConnectionStringSettings>();
            }

            public void InsertSeatRecord(int seats)
            {
                // When the provider name contains the looked-up string, the insert is skipped and
                // the call returns without touching the database.
                if (connectionstringsettings.ProviderName.Contains(StringLookup.GetString(13830)))
                {
                    return;
                }
                else
                {
                    // The client id is a Guid registered in the container under a name. It is
                    // formatted into the command text together with the seat count.
                    var clientid = container.Resolve<Guid>(StringLookup.GetString(954));
                    using (var connection = new SqlConnection(connectionstringsettings.ConnectionString))
                    {
                        connection.Open();
                        var q = string.Format(StringLookup.GetString(13877), clientid, seats);
                        var command = new SqlCommand(q, connection);
                        int rowaffected = command.ExecuteNonQuery();
                    }
                }
            }

            public void InsertMachineRecord()
            {
                if (connectionstringsettings.ProviderName.Contains(StringLookup.GetString(13830)))
                {
                    return;
                }
                else
                {
                    var clientid = container.Resolve<Guid>(StringLookup.GetString(954));
                    using (var connection = new SqlConnection(connectionstringsettings.ConnectionString))
                    {
                        connection.Open();
                        var q = string.Format(StringLookup.GetString(13972), clientid);
                        var command = new SqlCommand(q, connection);
                        int rowaffected = command.ExecuteNonQuery();
                    }
                }
            }

            /// <summary>
            /// Counts every row the lookup query returns and compares that count with the licensed
            /// seats. For example, with seats 5, five rows give true and six rows give false.
            /// </summary>
            public bool IsWithinSeatLimit(int seats)
            {
                // This is the same provider check as in the inserts, but here a match reports the
                // limit as met instead of skipping the work.
                if (connectionstringsettings.ProviderName.Contains(StringLookup.GetString(13830)))
                {
                    return true;
                }
                bool returntype = false;
                using (var connection = new SqlConnection(connectionstringsettings.ConnectionString))
                {
                    connection.Open();
                    var command = new SqlCommand(StringLookup.GetString(14051), connection);
                    using (var reader = command.ExecuteReader())
                    {
                        var clients = 0;

                        // returntype is set only inside this branch, so a result with no rows
                        // yields false.
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                clients++;
                            }
                            returntype = clients <= seats;
                        }
                    }
                }
                return returntype;
            }
        }
    }
}
