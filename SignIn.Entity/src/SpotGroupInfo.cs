/*
 * Pairs a spot group with a list of spots; nothing here links or checks the two.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System.Collections.Generic;

namespace SignIn.Entity
{
    public class SpotGroupInfo
    {
        public CLSpotGroup SpotGroup { get; set; }

        public List<CLSpot> SpotList { get; set; }
    }
}
