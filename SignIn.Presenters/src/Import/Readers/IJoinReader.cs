/*
 * Contract for reading joins under an ImportConfig, with cancellation and events for progress and
 * completion. ImportJoinInitializer is a delegate that takes a CLEventUserJoin and returns one.
 */
using System;
using System.ComponentModel;
using SignIn.Entity;
using SignIn.Entity.Import;

namespace SignIn.Presenters.Import.Readers
{
    public delegate CLEventUserJoin ImportJoinInitializer(CLEventUserJoin join);
    public interface IJoinReader
    {
        ImportConfig Config { get; }

        void Read();

        void CancelRead();

        ImportJoinInitializer Initializer { get; set; }

        event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        event EventHandler<RunWorkerCompletedEventArgs> ReadCompleted;
    }
   
}
