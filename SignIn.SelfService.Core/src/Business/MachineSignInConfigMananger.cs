/*
 * Reads and saves this machine's sign-in setup: the chosen mode, spot, template and paper count.
 * Reading refreshes the spot list from the server and matches it against the spot in the
 * authorization info. Saving validates the request against the spot and template caches in
 * RunFrameworkManager, so GetEventSpotList and GetEventTemplateList must have filled them first,
 * then sends it with the authorization code and event id.
 */
using System;
using System.Linq;
using SignIn.Entity;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Entites;
using SignIn.SelfService.Core.Entites.Requests;
using SignIn.SelfService.Core.Remote;

namespace SignIn.SelfService.Core.Business
{
    public class MachineSignInConfigMananger
    {
        public static readonly MachineSignInConfigMananger Default = new MachineSignInConfigMananger();
        private readonly MachineSignInConfigModel _machineSignInConfigModel;

        public MachineSignInConfigMananger()
        {
            _machineSignInConfigModel = new MachineSignInConfigModel();
        }

        public MachineSignInConfig GetMachineSignInConfig()
        {
            // This call also replaces the cached spot list, so reading the config refreshes what
            // later saves validate against.
            var eventSpots = EventSpotManager.Default.GetEventSpotList();
            if (eventSpots == null)
            {
                throw new Exception(SR.GetResource("获取数据异常"));
            }
            var authInfo = App.AuthStateMananger.AuthorizationInfo;
            // SingleOrDefault throws if two spots share the authorized SpotId; with none, only
            // MachineUseMode is filled in.
            CLSpot eventSpot = eventSpots.SingleOrDefault(t => t.SpotId == authInfo.SpotId);
            var machineSignInConfig = new MachineSignInConfig();
            if (eventSpot != null)
            {
                machineSignInConfig.SpotId = eventSpot.SpotId;
                machineSignInConfig.SpotName = eventSpot.Title;
                machineSignInConfig.IsNeedCollectJoinImage = eventSpot.SpotAction == 5;
            }
            machineSignInConfig.MachineUseMode = authInfo.MachineUseMode;
            return machineSignInConfig;
        }

        public void SaveMachineSignInConfig(ReqSaveMachineSignInConfig machineSignInConfig, out CLSpot spot)
        {
            // The checks run in order and the first failure wins: a request with both mode 0 and
            // Sid 0 reports the missing mode.
            if (machineSignInConfig.MachineUseMode == 0)
            {
                throw new ArgumentException(SR.GetResource("请选择模式"));
            }
            if (machineSignInConfig.Sid == 0)
            {
                throw new ArgumentException(SR.GetResource("请选择签到点"));
            }
            if (machineSignInConfig.MTemplateId == 0)
            {
                throw new ArgumentException(SR.GetResource("请选择模板"));
            }
            // A paper count of 0 is rejected as well as negative counts.
            if (machineSignInConfig.PaperNum <= 0)
            {
                throw new ArgumentException(SR.GetResource("纸张数不能小于0"));
            }
            // Both caches must be loaded; otherwise the save fails with a general error before any
            // lookup.
            if (!App.RunFrameworkManager.IsHaveSpotListAndTemplateDtoList)
            {
                throw new Exception(SR.GetResource("保存失败"));
            }
            // The found spot is handed back through the out parameter so the caller can use it
            // after the save without another lookup.
            spot = App.RunFrameworkManager.CacheEventSpotList.FirstOrDefault(t => t.SpotId == machineSignInConfig.Sid);
            if (spot == null)
            {
                throw new ArgumentException(SR.GetResource("不存在该签到点"));
            }
            if (
                App.RunFrameworkManager.CacheEventTemplateDtoList.FirstOrDefault(
                    t => t.EventTemplateId == machineSignInConfig.MTemplateId) == null)
            {
                throw new ArgumentException(SR.GetResource("不存在该模板"));
            }
            // The code is taken from the current authorization and overwrites whatever the request
            // carried.
            machineSignInConfig.Code = App.AuthStateMananger.AuthorizationInfo.Code;
            _machineSignInConfigModel.SaveMachineSignInConfig(machineSignInConfig, App.AuthStateMananger.AuthorizationInfo.EventId);
        }
    }
}
