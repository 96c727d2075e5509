/*
 * View contract for adding or updating a print group, supplying spot and chest card design lists
 * and a flag for printing unpaid joins.
 */
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using System.Collections.Generic;

namespace SignIn.ViewInterfaces
{
    public interface IAddOrUpdatePrintGroupView : IAddOrUpdateView<CLPrintGroup>
    {
        /// <summary>
        /// 是否打印未参会人员
        /// </summary>
        bool IsPrintUnpaidJoin { get; }
        List<CLSpot> Spots { get; set; }
        List<ChestCardDesign> Designs { get; set; }
    }
}
