/*
 * Defines a single handler method that receives event data as a plain EventArgs.
 */
using System;

namespace SignIn.Common.ExtendHandler
{
    /// <summary>
    /// 控制接口
    /// </summary>
    public interface IExtendEventHandler
    {
        void DoHandler(System.EventArgs args);
    }
}
