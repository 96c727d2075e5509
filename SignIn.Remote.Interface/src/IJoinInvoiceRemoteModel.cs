/*
 * Declares saving a join's invoice and reading the invoice of one join, chosen by event id and
 * join id.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Entity.Invoices;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Invoices of joins.
    /// </summary>
    public interface IJoinInvoiceRemoteModel
    {
        void AddOrUpdate(JoinInvoice entity);
        JoinInvoice GetJoinInvoice(long eid, long joinId);
    }
}
