/*
 * A paged list control for CLSpot items, hidden from the designer toolbox, that adds no behaviour
 * of its own to its base class.
 */
using System.Windows.Forms;
using SignIn.Components.UserRegion;
using SignIn.Entity;
using SignIn.Presenters;
using SignIn.ViewInterfaces;

namespace SignIn.Components.SubUserRegion
{
    /// <summary>
    /// 场所列表 
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class TempSUcSpotList : UcSupportPagingBase<CLSpot>, ISpotListView
    {
        /// <summary>
        /// Empty constructor, so all setup comes from the base class constructor.
        /// </summary>
        public TempSUcSpotList()
        {
        }
    }
}
