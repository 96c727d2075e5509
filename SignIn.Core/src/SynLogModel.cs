/*
 * Gives access to the sync log: each method casts the base DataAccess back to ISynLogAccess, the
 * interface resolved in the constructor, and forwards its arguments unchanged.
 */
using System;
using System.Collections.Generic;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.DataAccess.Interface;
using SignIn.Common.Filters;

namespace SignIn.Core
{
    public class SynLogModel : AbstractModelBase<CLSynLog>, ISynLogModel
    {
        private readonly Guid _id;

        public SynLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ISynLogAccess>())
        {
            this._id = Guid.NewGuid();
        }

        /// <summary>
        /// With as, a DataAccess that is not ISynLogAccess would become null and throw on the call;
        /// the constructor passes an ISynLogAccess to the base, so the casts match.
        /// </summary>
        public void AddLog(string Name, string Key, string Var)
        {
            (this.DataAccess as ISynLogAccess).AddLog(Name, Key, Var);
        }

        public IList<CLSynLog> GetTop(string Name, int n)
        {
            return (this.DataAccess as ISynLogAccess).GetTop(Name, n);
        }

        public IList<CLSynLog> GetALLTop(string Name, int n)
        {
            return (this.DataAccess as ISynLogAccess).GetALLTop(Name, n);
        }

        public void MarkDoing(string id, bool isOK)
        {
            (this.DataAccess as ISynLogAccess).MarkDoing(id, isOK);
        }

        public long GetUnDoingCount()
        {
            return (this.DataAccess as ISynLogAccess).GetUnDoingCount();
        }
    }
}
