/*
 * Supplies an add-or-update view for a print group, holding the current entity, the spot list and
 * the chest card designs as plain settable properties.
 */
using SignIn.Common;
using SignIn.Components.BaseControls;
using SignIn.Entity.ChestCardDesign;
using SignIn.Skin;
using SignIn.ViewInterfaces;
using System.Collections.Generic;
using System.ComponentModel;
using SignIn.Entity;

namespace SignIn.Components.UserRegion.JoinListRegion.PrintChestCard
{
    /// <summary>
    /// Hides the control from the designer's toolbox.
    /// </summary>
    [DesignTimeVisible(false)]
    public class TempUcAddOrUpdatePrintChestCardTask : UcAddOrUpdateBase<CLPrintGroup>, IAddOrUpdatePrintGroupView
    {
        public override CLPrintGroup CurrentEntity { get; set; }

        /// <summary>
        /// 是否打印所有
        /// </summary>
        public virtual bool IsPrintUnpaidJoin
        {
            get
            {
                // Fixed to true in this class; a subclass can override it.
                return true;
            }
        }

        /// <summary>
        /// 会议点
        /// </summary>
        public virtual List<CLSpot> Spots { get; set; }

        /// <summary>
        /// Stored as assigned, with no filtering or copying here.
        /// </summary>
        public virtual List<ChestCardDesign> Designs { get; set; }
    }
}
