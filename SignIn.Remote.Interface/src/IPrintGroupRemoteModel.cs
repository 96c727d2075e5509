/*
 * Declares remote calls for print groups: listing every group of one event by id, and saving one
 * group.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Print groups of an event.
    /// </summary>
    public interface IPrintGroupRemoteModel
    {
        IList<CLPrintGroup> GetEventAllPrintGroups(long eventId);
        void AddOrUpdate(CLPrintGroup group);
    }
}
