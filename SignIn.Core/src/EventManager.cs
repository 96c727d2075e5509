/*
 * Keeps a private dictionary that maps a long event id to a bundle holding the event body plus its
 * join and spot lists.
 */
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Entity.JoinListView;
using SignIn.Framework;

namespace SignIn.Core
{
    public class EventManager
    {
        /// <summary>
        /// Both lists are created in the constructor and have private setters, so they are never
        /// null and callers add to them in place.
        /// </summary>
        private class EventInfo
        {
            public EventInfo()
            {
                Joins = new List<CLEventUserJoin>();
                Spots = new List<CLSpot>();
            }

            public CLEvent EventBody { get; set; }

            public IList<CLEventUserJoin> Joins { get; private set; }

            public IList<CLSpot> Spots { get; private set; }
        }

        private readonly IDictionary<long, EventInfo> _eventInfos = new Dictionary<long, EventInfo>();

        public EventManager()
        {
        }
    }
}
