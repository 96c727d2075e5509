/*
 * Supports the add-or-update screen for spot groups and builds the lists the UI shows of groups
 * with their spots. IsVaild rejects a group with no name or no selected spot ids.
 * CreateSpotGroupInfoList pairs each group with the non-recycled spots whose ids it lists, and
 * CreateNoGroupInfo wraps a given spot list in an unsaved NotInGroup group.
 */
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Core.Interface;
using SignIn.ViewInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Presenters
{
	public class AddOrUpdateSpotGroupPresenter : AbstractAddOrUpdatePresenter<CLSpotGroup>
	{
		public AddOrUpdateSpotGroupPresenter(IAddOrUpdateSpotGroupView view)
			: base(view, BusinessInterfaceVisitor.GetInterface<ISpotGroupModel>())
		{ }

		protected override bool IsVaild(out string errMessage)
		{
			errMessage = "";
			var view = CurrentView as IAddOrUpdateSpotGroupView;

			if (string.IsNullOrEmpty(view.CurrentEntity.Name))
			{
				errMessage = SR.GetResource("请输入分组名称！");
                return false;
			}
			// A null and an empty id list are rejected alike.
			if (view.CurrentEntity.SpotIdList == null 
				|| !view.CurrentEntity.SpotIdList.Any())
			{
				errMessage = SR.GetResource("请选择签到点！");
				return false;
			}
			return true;
		}

		/// <summary>
		/// The model is fetched from BusinessInterfaceVisitor again on every access.
		/// </summary>
		private ISpotModel _spotInterface
		{
			get
			{
				return BusinessInterfaceVisitor.GetInterface<ISpotModel>();
			}
		}

		public IList<CLSpotGroup> GetSpotGroupList()
		{
			var model = CurrentModel as ISpotGroupModel;
			return model.GetSpotGroupList(ApplicationFramework.CurrentEvent.EventId, null);
		}

		/// <summary>
		/// A null list gives an empty SpotList. Unlike CreateSpotGroupInfoList, this method does
		/// not filter out recycled spots.
		/// </summary>
		public SpotGroupInfo CreateNoGroupInfo(List<CLSpot> spotList)
		{
			List<CLSpot> allSpots = spotList == null ? new List<CLSpot>() : spotList;

			SpotGroupInfo spotGroupInfo = new SpotGroupInfo();
			CLSpotGroup group = new CLSpotGroup()
			{
				GroupType = SpotGroupType.NotInGroup,
				Name=SR.GetResource("未分组")
			};
			spotGroupInfo.SpotGroup = group;
			spotGroupInfo.SpotList = allSpots;

			return spotGroupInfo;
		}

		/// <summary>
		/// 根据签到点列表与分组列表，生成界面显示列表
		/// </summary>
		/// <param name="allSpots">签到点列表</param>
		/// <param name="allCustomeGroups">用户自定义的分组列表</param>
		/// <returns></returns>
		public IList<SpotGroupInfo> CreateSpotGroupInfoList(List<CLSpot> allSpots, List<CLSpotGroup> allCustomeGroups)
		{
			List<SpotGroupInfo> spotGroupInfoList = new List<SpotGroupInfo>();
			List<CLSpotGroup> spotGroupList = allCustomeGroups == null ? new List<CLSpotGroup>() : allCustomeGroups;
			List<CLSpot> allSpotList = allSpots == null ? new List<CLSpot>() : allSpots;
			// Recycled spots are removed before matching, so no group lists them.
			allSpotList = allSpotList.Where(t => !t.IsRecycled).ToList();

			foreach (var group in spotGroupList)
			{
				SpotGroupInfo spotGroupInfo = new SpotGroupInfo();
				spotGroupInfo.SpotGroup = group;

				if (group.SpotIdList != null && group.SpotIdList.Any())
				{
					// Spots keep their order in allSpots, and listed ids that match no remaining
					// spot simply produce no entry.
					spotGroupInfo.SpotList = allSpotList
						.Where(t => group.SpotIdList.Contains(t.SpotId)).ToList();
				}
				else
				{
					spotGroupInfo.SpotList = new List<CLSpot>();
				}

				// Only an unsaved NotInGroup group (GroupId 0) with no matched spots is dropped. A
				// saved group with an empty spot list is still shown.
				if (spotGroupInfo.SpotGroup.GroupId == 0 
					&& spotGroupInfo.SpotGroup.GroupType == SpotGroupType.NotInGroup
					&& !spotGroupInfo.SpotList.Any())
				{
					continue;
				}
				spotGroupInfoList.Add(spotGroupInfo);
			}

			return spotGroupInfoList;
		}
	}
}
