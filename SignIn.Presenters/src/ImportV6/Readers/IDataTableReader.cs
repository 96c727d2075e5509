/*
 * Reads import data into a source table under an ImportJoinLog config and reports progress through
 * an event.
 */
using System;
using System.ComponentModel;
using SignIn.Entity;
using SignIn.Entity.Import;

namespace SignIn.Presenters.ImportV6.Readers
{
    public interface IDataTableReader
    {
        ImportJoinLog Config { get; }

        void ReadToSourceTable();

        event EventHandler<ProgressChangedEventArgs> ProgressChanged;
    }
}
