/*
 * Model for ImportConfig records that adds ImportEventJoins, which takes a CLEventUserJoin list
 * and carries no tag.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Entity.Import;

namespace SignIn.Core.Interface
{
    public interface IImportEventJoinConfigModel : IModelBase<ImportConfig>
    {
        void ImportEventJoins(IList<CLEventUserJoin> joins);
    }
}
