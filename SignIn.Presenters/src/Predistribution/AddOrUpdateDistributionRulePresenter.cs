/*
 * Edits the room predistribution rule of the current event through the generic add-or-update base.
 * The view is filled with the event's current rule, and validation requires a field for each used
 * rule item. A post handler adds any result fields the event lacks. RefreshRule reloads the rule
 * on a worker and hands it to the view once the worker is done.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.Predistribution;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters.Predistribution
{
    public class AddOrUpdateDistributionRulePresenter : AbstractAddOrUpdatePresenter<DistributionRule>
    {
        public AddOrUpdateDistributionRulePresenter(IAddOrUpdateDistributionRuleView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IDistributionRuleModel>())
        {
            // Hands CheckPredistributeRoomNoField to the base class through PostHandler rather
            // than calling it here.
            this.PostHandler = CheckPredistributeRoomNoField;
        }

        protected override void DoInitView(params string[] args)
        {
            this.CurrentView.CurrentEntity = ((IDistributionRuleModel)this.CurrentModel).GetEventCurrentRule(ApplicationFramework.CurrentEvent.EventId);
        }

        protected override bool IsVaild(out string errMessage)
        {
            errMessage = "";
            DistributionRule currentConfig = this.CurrentView.CurrentEntity;
            if (string.IsNullOrEmpty(currentConfig.FieldConfig.RoomNoFieldName))
            {
                // An empty room number field is set to "VirtualRoomNo" on the entity being edited,
                // which matches the field the post handler creates when it is missing.
                currentConfig.FieldConfig.RoomNoFieldName = "VirtualRoomNo";
            }
            foreach (var item in currentConfig.Items)
            {
                // Validation stops at the first used item with no field chosen and names that item
                // in the error; unused items may lack a field.
                if (item.Used && string.IsNullOrEmpty(item.FieldName))
                {
                    errMessage = string.Format(SR.GetResource("【{0}】对应的字段没有选中！"), item.Name);
                    return false;
                }
            }
            return true;
        }

        private void CheckPredistributeRoomNoField()
        {
            // Only the three result fields missing from the current event are collected, so an
            // event that already has all of them makes no update call.
            List<KeyValuePair<string, string>> newFields = new List<KeyValuePair<string, string>>();
            if (ApplicationFramework.CurrentEvent.Fields.FirstOrDefault(t => t.FieldName == "VirtualRoomNo") == null)
            {
                newFields.Add(new KeyValuePair<string, string>("VirtualRoomNo", "虚拟房号"));
            }
            if (ApplicationFramework.CurrentEvent.Fields.FirstOrDefault(t => t.FieldName == "RealRoomNo") == null)
            {
                newFields.Add(new KeyValuePair<string, string>("RealRoomNo", "入住房号"));
            }
            if (ApplicationFramework.CurrentEvent.Fields.FirstOrDefault(t => t.FieldName == "Memo") == null)
            {
                newFields.Add(new KeyValuePair<string, string>("Memo", "备注"));
            }
            if (newFields.Any())
            {
                try
                {
                    CurrentView.ShowProgress(0, SR.GetResource("正在添加计算结果字段..."), true);
                    var newCurrentEvent = EventInterface.UpdateEventJoinCateFields(ApplicationFramework.CurrentEvent.EventId, 0, newFields, true);
                    if (newCurrentEvent != null)
                    {
                        // Replaces the current event with the returned one so later field lookups
                        // see the new fields; a null return leaves the current event as it is.
                        ApplicationFramework.ChangeCurrentEvent(newCurrentEvent);
                    }
                }
                catch (Exception)
                {
                    // On failure the progress display is closed before the exception is rethrown
                    // to the caller.
                    CurrentView.ShowProgress(100, "", true);
                    throw;
                }
            }
        }

        public void RefreshRule()
        {
            DistributionRule rule = null;
            WorkExecuter.Process(() =>
            {
                this.CurrentView.ShowProgress(50, SR.GetResource("正在刷新配置数据..."), true);
                Stopwatch watch= Stopwatch.StartNew();
                var currentModel = (IDistributionRuleModel)this.CurrentModel;
                rule = currentModel.RefreshEventCurrentRule(ApplicationFramework.CurrentEvent.EventId);
                watch.Stop();
                // A refresh under 500 ms is followed by a 500 ms sleep, e.g. 120 ms becomes about
                // 620 ms, which keeps the progress message on screen.
                if (watch.ElapsedMilliseconds < 500)
                {
                    Thread.Sleep(500);
                }
                this.CurrentView.ShowProgress(100, "", true);
            })
                .Completed(() =>
                {
                    // A null rule leaves the view's current entity unchanged.
                    if (rule != null) this.CurrentView.CurrentEntity = rule;
                }, true).Run();
        }
    }
}
