/*
 * Provides a paged DeviceMessage list control that meets the detail-view interface with fixed
 * answers: no device ids, no time bounds, no grid, no read filter and a zero body id; each member
 * is virtual so a derived control can override it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SignIn.ViewInterfaces;
using SignIn.FaceIdentify;
using SignIn.Framework.Exceptions;
using SignIn.Common;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using System.ServiceModel;

namespace SignIn.Components.UserRegion.DeviceCenter
{
    /// <summary>
    /// DesignTimeVisible(false) keeps this control out of the designer toolbox.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class TempUcSendDeviceMessageDetailList : UcSupportPagingBase<DeviceMessage>, ISendDeviceMessageDetailListView
    {
        public virtual string SelectedDeviceIds
        {
            get { return ""; }
        }

        public virtual DateTime? StartTime
        {
            get { return null; }
        }

        public virtual DateTime? EndTime
        {
            get { return null; }
        }


        public virtual System.Windows.Forms.DataGridView Table
        {
            get { return null; }
        }


        public virtual bool? IsRead
        {
            get { return null; }
        }

        public virtual long MessageBodyId
        {
            get { return 0; }
        }

        /// <summary>
        /// The only member holding state; it stays null until assigned.
        /// </summary>
        public virtual List<SignInEventDevice> Devices { get; set; }
    }
}
