/*
 * Event data naming a wall by a string Id. A null or empty Id makes the constructor throw a plain
 * Exception.
 */
using System;

namespace SignIn.Common.EventArgs
{
    public class WallDataEventArg : System.EventArgs
    {
        /// <param name="id">signin data</param>
        public WallDataEventArg(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new Exception("输入正确格式的墙编号");
            }

            Id = id;
        }

        public string Id { get; private set; }
    }
}
