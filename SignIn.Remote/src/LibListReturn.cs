/*
 * JSON result shape holding one page of items in List and the overall Total.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SignIn.Remote
{
    [JsonObject(MemberSerialization.OptOut)]
    public class LibListReturn<T>
    {
        public List<T> List { get; set; }

        public long Total { get; set; }
    }
}
