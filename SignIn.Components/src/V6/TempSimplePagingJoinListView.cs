/*
 * Paging list of CLEventUserJoin records exposed as ISimpleJoinListView and hidden from the
 * designer; it adds nothing to its base.
 */
using SignIn.Components.UserRegion;
using SignIn.Entity;

namespace SignIn.Components.V6
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class TempSimplePagingJoinListView : UcSupportPagingBase<CLEventUserJoin>, ViewInterfaces.ISimpleJoinListView
    {
        public TempSimplePagingJoinListView()
        {
            
        }

    }
}
