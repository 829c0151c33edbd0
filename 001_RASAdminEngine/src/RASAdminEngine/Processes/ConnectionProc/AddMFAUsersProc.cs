/*
 * Add-MFAUsers imports MFA users from a CSV file. The first column of each row becomes a key and
 * the second column its value, and the resulting dictionary is sent to
 * MFAProcessHelper.ImportUsers. The MFA id and type checked by the base process are passed along
 * with it. A reader can be supplied through the model's constructor; otherwise one is opened on
 * FilePath with a comma delimiter.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using System;
using System.IO;
using System.Management.Automation;
using System.Collections.Generic;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Parsing;
using System.Security;
using RASAdminEngine.Core.OutputModels.MFA;

namespace RASAdminEngine.Processes.ConnectionProc
{
    public class AddMFAUsersProcModel : BaseMFAUsersProcModel, IDisposable
    {
        /// <summary>
        /// Optional reader supplied through the constructor. Whatever reader ends up here is
        /// disposed both by ParseCSV's using block and by this model's Dispose.
        /// </summary>
        internal ICSVReader CSVReader;

        public AddMFAUsersProcModel() : base() { }

        public AddMFAUsersProcModel(ICSVReader reader) : base()
        {
            CSVReader = reader;
        }

        [Parameter(Mandatory = true)]
        [FilePath(new string[] { ".csv" })]
        public string FilePath { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        #region IDisposable Support
        /// <summary>
        /// Guards Dispose so the reader is released at most once through this model.
        /// </summary>
        private bool disposedValue = false;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    CSVReader?.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// Add-MFAUsers process
    /// </summary>
    [SignalRCommand("Add", "MFAUsers", typeof(AddMFAUsersProc), typeof(AddMFAUsersProcModel), APIVersion.v5)]
    public class AddMFAUsersProc : BaseMFAUsersProc<AddMFAUsersProcModel>
    {
        public AddMFAUsersProc(IContext context) : base(context) { }

        internal virtual ICSVReader CreateDefaultReader()
        {
            // FileMode.Open requires the file to exist already; a missing path throws.
            return new CSVFileReader(new FileStream(InputModel.FilePath, FileMode.Open), ',');
        }

        protected override object BeginProcess()
        {
            // Must run first: it creates UsersHelper, whose MFAId and Type are used by the import
            // below.
            base.BeginProcess();

            var Users = new Dictionary<string, string>();
            ParseCSV(Users);

            // A file with no rows gives an empty dictionary, which ImportUsers rejects with a
            // parse error.
            MFAProcHelper.ImportUsers(Users, InputModel.SiteId, UsersHelper.MFAId, UsersHelper.Type);

            return null;
        }

        private void ParseCSV(Dictionary<string, string> Users)
        {
            if (InputModel.CSVReader == null)
            {
                // Stored back on the model so that the model's Dispose also covers a reader
                // created here.
                InputModel.CSVReader = CreateDefaultReader();
            }

            using (ICSVReader reader = InputModel.CSVReader)
            {
                reader.ReadLines((cols) => 
                {
                    // If a key repeats, the later row's value overwrites the earlier one. For
                    // example, rows "a,1" and "a,2" leave a → "2".
                    Users[cols[0]] = cols[1];
                });
            }
        }
    }
}
