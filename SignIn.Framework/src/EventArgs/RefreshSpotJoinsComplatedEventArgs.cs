/*
 * Reports that the participant list for a spot has been refreshed.
 */
using SignIn.Entity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SignIn.Framework.EventArgs
{
    public class RefreshSpotJoinsComplatedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Read-only wrapper over the caller's list. Handlers cannot edit it through Joins, though
        /// changes made to the source list remain visible.
        /// </summary>
        private readonly ReadOnlyCollection<CLEventUserJoin> _joins;

        public RefreshSpotJoinsComplatedEventArgs(CLSpot spot, IList<CLEventUserJoin> joins)
        {
            Spot = spot;
            // ReadOnlyCollection throws ArgumentNullException when joins is null, so a null list
            // fails here while a null spot is accepted.
            _joins = new ReadOnlyCollection<CLEventUserJoin>(joins);
        }

        public CLSpot Spot { get; private set; }

        /// <summary>
        /// 签到点参会人员列表
        /// </summary>
        public IList<CLEventUserJoin> Joins
        {
            get
            {
                return _joins;
            }
        }
    }
}
