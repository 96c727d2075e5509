/*
 * Declares saving, listing and deleting spot groups of an event; the list call takes a nullable
 * spot type.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Groups of sign-in spots.
    /// </summary>
    public interface ISpotGroupRemoteModel
    {
        void AddOrUpdate(CLSpotGroup spotGroup);
        IList<CLSpotGroup> GetSpotGroupList(long eventId, int? spotType);
        bool Delete(CLSpotGroup spotGroup);
    }
}
