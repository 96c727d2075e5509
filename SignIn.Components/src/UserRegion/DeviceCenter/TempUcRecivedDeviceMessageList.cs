/*
 * Gives a received-device-message list view whose filter and grid members all return fixed empty
 * values, each virtual so a derived control can supply real ones.
 */
namespace SignIn.Components.UserRegion.DeviceCenter
{
	using SignIn.Entity;
	using SignIn.ViewInterfaces;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	[DesignTimeVisible(false)]
	public class TempUcRecivedDeviceMessageList : UcSupportPagingBase<DeviceMessage>, IRecivedDeviceMessageListView, IPagedListOperationView<DeviceMessage>, IPagedListOperationView, IEntityListOperationView<DeviceMessage>, IViewBase
	{
		public virtual string SelectedDeviceIds
		{
			get
			{
				return "";
			}
		}

		public virtual DateTime? StartTime
		{
			get
			{
				return null;
			}
		}

		public virtual DateTime? EndTime
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Null here means there is no grid until a subclass overrides this property.
		/// </summary>
		public virtual DataGridView Table
		{
			get
			{
				return null;
			}
		}

		public virtual bool? IsRead
		{
			get
			{
				return null;
			}
		}
	}
}
