/*
 * Reads a line-based job file and builds a list of XmtJob objects from it by feeding each record
 * into a Stateless state machine. DoWork sends the first line as the system record. Every later
 * non-blank line is dispatched on its first character, with the rest of the line passed as the
 * trigger parameter. The entry actions configured in SetupMachine do the building: marker records
 * start a new job and append it to Jobs, copies records add a row to the current job, and data
 * records add columns to it. Records that arrive in an order the machine does not permit are
 * logged as warnings and otherwise ignored.
 */
namespace LandeVio.UI.Xmt
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using Common.Logging;
    using Stateless;

    public sealed class XmtFileParser
    {
        private static readonly ILog _Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Built once per parser and never reset, so a second DoWork call continues from whatever
        /// state the previous input left and keeps appending to Jobs.
        /// </summary>
        private readonly StateMachine<State, Trigger> _Machine;

        /// <summary>
        /// These parameterised trigger handles are created in SetupMachine; firing through them is
        /// what lets the OnEntryFrom actions receive the record text or the copy count.
        /// </summary>
        private StateMachine<State, Trigger>.TriggerWithParameters<string> _SystemRecord;
        private StateMachine<State, Trigger>.TriggerWithParameters<string> _DescriptionRecord;
        private StateMachine<State, Trigger>.TriggerWithParameters<string> _StandardMarkerRecord;
        private StateMachine<State, Trigger>.TriggerWithParameters<string> _UserMarkerRecord;
        private StateMachine<State, Trigger>.TriggerWithParameters<int> _CopiesRecord;
        private StateMachine<State, Trigger>.TriggerWithParameters<string> _DataRecord;
        private StateMachine<State, Trigger>.TriggerWithParameters<string> _ReverseSideDataRecord;

        /// <summary>
        /// The job most recently started by a marker record. Row and column records are applied to
        /// it, so it stays null until the first marker record arrives.
        /// </summary>
        private XmtJob _Job;
        /// <summary>
        /// Set by DoWork and copied into every job created during that call.
        /// </summary>
        private string _Printer;
        private IList<XmtJob> _Jobs;
        private string _Description;

        public XmtFileParser()
        {
            _Machine = new StateMachine<State, Trigger>(State.Invalid);

            SetupMachine();

            // With this handler registered, an out-of-order record such as a reverse-side column
            // straight after a copies record logs a warning instead of making Fire throw.
            _Machine.OnUnhandledTrigger((x,trigger) => _Log.Warn(m => m("Unhandled input {0} when in state {1}", trigger, x)));

            Jobs = new List<XmtJob>();
        }

        public IList<XmtJob> Jobs
        {
            get { return _Jobs; }
            private set { _Jobs = value; }
        }

        public string Description
        {
            get { return _Description; }
            private set { _Description = value; }
        }
 
        private void SetupMachine()
        {
            _SystemRecord = _Machine.SetTriggerParameters<string>(Trigger.SystemRecord);
            _DescriptionRecord = _Machine.SetTriggerParameters<string>(Trigger.DescriptionRecord);
            _StandardMarkerRecord = _Machine.SetTriggerParameters<string>(Trigger.StandardMarkerRecord);
            _UserMarkerRecord = _Machine.SetTriggerParameters<string>(Trigger.UserMarkerRecord);
            _CopiesRecord = _Machine.SetTriggerParameters<int>(Trigger.CopiesRecord);
            _DataRecord = _Machine.SetTriggerParameters<string>(Trigger.DataRecord);
            _ReverseSideDataRecord = _Machine.SetTriggerParameters<string>(Trigger.ReverseSideDataRecord);

            _Machine.Configure(State.Invalid)
                .Permit(Trigger.SystemRecord, State.SystemDefinition);

            _Machine.Configure(State.SystemDefinition)
                .Permit(Trigger.DescriptionRecord, State.Description);

            // The title is stored only by this entry action, so a title record fired from any
            // state other than SystemDefinition is dropped with a warning.
            _Machine.Configure(State.Description)
                .Permit(Trigger.UserMarkerRecord, State.UserMarker)
                .Permit(Trigger.StandardMarkerRecord, State.StandardMarker)
                .OnEntryFrom(_DescriptionRecord, x => _Description = x);

            _Machine.Configure(State.UserMarker)
                .Permit(Trigger.CopiesRecord, State.Row)
                .OnEntryFrom(_UserMarkerRecord, x =>
                {
                    _Job = new XmtJob(x, _Printer, MarkerType.UserDefined, string.Empty, false);
                    _Jobs.Add(_Job);
                });

            _Machine.Configure(State.StandardMarker)
                .Permit(Trigger.CopiesRecord, State.Row)
                .OnEntryFrom(_StandardMarkerRecord, x =>
                {
                    // parse out machinename and BareTree option
                    var matches = Regex.Matches(x, @"(?<sMachine>.*)\s+\*(?<options>.*)\*(\s(?<BareTree>full))*$");

                    string machine;
                    string options;
                    if (matches.Count == 0)
                    {
                        machine = x;
                        options = string.Empty;
                    }
                    else
                    {
                        machine = matches[0].Groups["sMachine"].Value;
                        options = matches[0].Groups["options"].Value;
                    }

                    // True only when the pattern matched and the optional trailing word was
                    // captured as "full"; in every other case it is false.
                    var BareTree = matches.Count > 0 && !string.IsNullOrEmpty(matches[0].Groups["BareTree"].Value) && matches[0].Groups["BareTree"].Value.ToLower().Equals("full");

                    _Job = new XmtJob(machine, _Printer, MarkerType.Standard, options, BareTree);
                    _Jobs.Add(_Job);
                });

            // A copies record is accepted only after a marker, column or reverse-side column
            // record, all of which follow a marker. This means _Job is set by the time AddRow
            // runs.
            _Machine.Configure(State.Row)
                .Permit(Trigger.DataRecord, State.Column)
                .OnEntryFrom(_CopiesRecord, x => _Job.AddRow(x));

            // PermitReentry re-runs the entry action, so each consecutive data record appends one
            // more column. From here a copies record starts the next row, and a marker record
            // starts the next job.
            _Machine.Configure(State.Column)
                .Permit(Trigger.ReverseSideDataRecord, State.ReverseSideColumn)
                .Permit(Trigger.EndOfJob, State.EndOfJob)
                .Permit(Trigger.CopiesRecord, State.Row)
                .Permit(Trigger.UserMarkerRecord, State.UserMarker)
                .Permit(Trigger.StandardMarkerRecord, State.StandardMarker)
                .PermitReentry(Trigger.DataRecord)
                .OnEntryFrom(_DataRecord, x => _Job.AddColumn(x));

            // Reverse-side records are accepted only after at least one normal column record. Once
            // in this state, a further normal data record is not permitted and is only logged.
            _Machine.Configure(State.ReverseSideColumn)
                .Permit(Trigger.EndOfJob, State.EndOfJob)
                .Permit(Trigger.CopiesRecord, State.Row)
                .Permit(Trigger.UserMarkerRecord, State.UserMarker)
                .Permit(Trigger.StandardMarkerRecord, State.StandardMarker)
                .PermitReentry(Trigger.ReverseSideDataRecord)
                .OnEntryFrom(_ReverseSideDataRecord, x => _Job.AddReverseSideColumn(x));
        }

        public State CurrentState 
        {
            get { return _Machine.State; }
        }

        public void DoWork(string filename, string printerName)
        {
            // The using block disposes the reader even if parsing throws; jobs added before the
            // exception remain in Jobs.
            using (var sr = new StreamReader(filename))
            {
                DoWork(sr, printerName);
            }
        }

        public void DoWork(StreamReader reader, string printerName)
        {
            _Printer = printerName;

            var lineNumber = 0;
            var endOfJob = false;
            string line;
            // The end-of-job flag is checked after ReadLine, so one more line is read after the
            // end record, but neither it nor any later line is parsed.
            while ((line = reader.ReadLine()) != null && !endOfJob)
            {
                lineNumber++;

                // The first line is fired as the system record whatever it contains, even if it is
                // blank.
                if (lineNumber == 1)
                {
                    _Log.Debug(m => m("System definition record: {0}", line)); //first line is system definition
                    _Machine.Fire(_SystemRecord, line);
                }
                else if (!string.IsNullOrWhiteSpace(line))
                {
                    var RecordType = line[0];
                    // For "6ABC", RecordType is '6' and the parameter is "ABC"; for a
                    // one-character line, the parameter is empty.
                    var parameter = line.Substring(1);

                    switch (RecordType)
                    {
                        case '0': // Reverse side column definition
                            _Log.Debug(m => m("Reverse side column record: {0}", parameter));
                            _Machine.Fire(_ReverseSideDataRecord, parameter);
                            break;

                        case '1':
                        case '2':
                        case '3':
                            // Record types 1 to 3 are only logged and never reach the state
                            // machine.
                            _Log.Debug(m => m("Copy record - don't know what to do with multiple copies so ignoring: {0}", parameter));
                            break;

                        case '4': // User defined marker label
                            _Log.Debug(m => m("User defined marker record: {0}", parameter));
                            _Machine.Fire(_UserMarkerRecord, parameter);
                            break;

                        case '5': // End of job
                            _Log.Debug(m => m("End of job record: {0}", parameter));
                            _Machine.Fire(Trigger.EndOfJob);
                            endOfJob = true;
                            break;

                        case '6': // Normal column definition
                            _Log.Debug(m => m("Normal column record: {0}", parameter));
                            _Machine.Fire(_DataRecord, parameter);
                            break;

                        case '7': // Number of marker copies
                            _Log.Debug(m => m("Number of copies record: {0}", parameter));
                            // int.Parse throws on a non-numeric count, which ends the parse with
                            // the jobs built so far left in Jobs.
                            _Machine.Fire(_CopiesRecord, int.Parse(parameter));
                            break;

                        case '8': // Standard marker label
                            _Log.Debug(m => m("Standard marker record: {0}", parameter));
                            _Machine.Fire(_StandardMarkerRecord, parameter);
                            break;

                        case '9': // Job title
                            _Machine.Fire(_DescriptionRecord, parameter);
                            _Log.Debug(m => m("Job title: {0}", parameter));
                            break;

                        default:
                            // Any other leading character, including letters, stops parsing with
                            // an exception.
                            throw new ArgumentOutOfRangeException("Unrecognized record type");
                    }
                }
            }
        }
    }
}
