/*
 * Loads one page of event joins for a print-card count list and, for each join on the page,
 * fetches its print log counts and caches them before the page is shown. PageMoveTo overrides the
 * base paging hook. It runs the query and the count lookups inside WorkExecuter.Process, reporting
 * progress as it goes, and then sets Total and Entites on the view in Completed. The cache is
 * keyed by join uuid and lives as long as the presenter, so each uuid is queried at most once
 * across page moves.
 */
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Presenters
{
    public class JoinPrintCardCountPresenter : JoinListPresenter
    {
        public JoinPrintCardCountPresenter(IJoinPrintCardLogsCountListView view)
            : base(view)
        {
            PrintCardLogModel = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>();
            // The outer key is the join uuid. The inner dictionary is stored exactly as
            // GetEventJoinLocalAllPrintCardLogCount returns it.
            CachedPrintLogCounts = new Dictionary<string, Dictionary<long, Dictionary<string, int>>>();
        }

        protected IPrintCardLogModel PrintCardLogModel { get; private set; }

        public IDictionary<string, Dictionary<long, Dictionary<string, int>>> CachedPrintLogCounts { get; private set; }

        protected override void PageMoveTo(int pageIndex)
        {
            var view = CurrentView as IJoinPrintCardLogsCountListView;
            PagerDto<CLEventUserJoin> dto = null;
            WorkExecuter.Process(() =>
                {
                    ShowProgress(50, SR.GetResource("正在查询数据..."));
                    dto = GetPagerDto(pageIndex);
                    if (dto != null && dto.Data != null && dto.Data.Any())
                    {
                        ShowProgress(60, SR.GetResource("正在汇总数据..."));
                        for (int i = 0; i < dto.Data.Count; i++)
                        {
                            lock (this)
                            {
                                var item = dto.Data[i];
                                // Progress climbs from 60 toward 100. With 4 rows, i = 2 gives 60
                                // + (int)(0.5 * 40) = 80, and the last row reports 90. The final
                                // step to 100 comes after the loop.
                                ShowProgress(60 + (int)((i / (float)dto.Data.Count) * 40), SR.GetResource("正在汇总数据..."));
                                // Rows whose uuid is already cached are skipped, so a join seen on
                                // an earlier page keeps its first counts and is not queried again.
                                if (!CachedPrintLogCounts.ContainsKey(item.uuid))
                                {
                                    var res = PrintCardLogModel.GetEventJoinLocalAllPrintCardLogCount(item.EventId, item.uuid, 0);
                                    CachedPrintLogCounts.Add(item.uuid, res);
                                }
                            }
                        }
                        ShowProgress(100, "");
                    }
                }).Completed(() =>
                {
                    // If the query returned null, the view gets a total of 0 and an empty array
                    // instead of null.
                    view.Total = dto == null ? 0 : dto.Total;
                    view.Entites = dto == null ? new CLEventUserJoin[] { } : dto.Data;
                }).Run();
        }

        /// <summary>
        /// Runs synchronously and returns the register spots of the current event, passing true as
        /// the model's second argument.
        /// </summary>
        public IList<CLSpot> GetAllRegisterSpots()
        {
            return BusinessInterfaceVisitor.GetInterface<ISpotModel>().GetAllRegisterSpots(ApplicationFramework.CurrentEvent.EventId, true);
        }
    }
}
