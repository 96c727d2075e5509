using SignIn.Entity;
using System.Collections.Generic;

namespace SignIn.Presenters.Monitors
{
    /// <summary>
    /// 显示新打印组
    /// </summary>
    /// <param name="groups"></param>
    public delegate void ShowNewPrintGroups(IList<CLPrintGroup> groups);
}
