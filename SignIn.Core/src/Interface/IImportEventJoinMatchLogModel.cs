/*
 * Model for ImportEventJoinMatchLog records with an untagged AddEventNewField, which matches
 * IEventModel's first four parameters, and ImportEventJoins.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.Core.Interface
{
    public interface IImportEventJoinMatchLogModel : IModelBase<ImportEventJoinMatchLog>
    {
        CLEvent AddEventNewField(long eventId, long cateId, string filedName, string displayName);
        void ImportEventJoins(IList<CLEventUserJoin> joins);
    }
}
