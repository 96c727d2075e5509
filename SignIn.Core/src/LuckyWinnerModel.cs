/*
 * Queries, counts and updates winner records per wall through filter lists passed to the model
 * base. Status 0 and Status 1 split winners into two sets, and an upload flag is tracked per row.
 * MakeSureSaveUser saves a winner and, if the save did not yield a local id, keeps retrying on a
 * background worker.
 */
using System;
using System.Collections.Generic;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.DataAccess.Interface;
using SignIn.Common;
using SignIn.Common.Filters;
using System.Threading;
using System.ComponentModel;

namespace SignIn.Core
{
    public class LuckyWinnerModel : AbstractModelBase<CLLuckyWinner>, ILuckyWinnerModel
    {
        public LuckyWinnerModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ILuckyWinnerDataAccess>())
        {
        }


        public List<CLLuckyWinner> GetLuckyWinnerList(string wallId, int page, int pageSize, Action ac)
        {
            return null;
        }

        public override int AddOrUpdateBatch(IList<CLLuckyWinner> entities)
        {
            return base.AddOrUpdateBatch(entities);
        }

        /// <summary>
        /// 中奖名单
        /// </summary>
        /// <param name="wallId"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<CLLuckyWinner> GetLuckyList(string wallId, long itemId)
        {
            List<FilterCondition> fs = new List<FilterCondition>();
            fs.Add(FilterCondition.CreateFilterCondition("WallId", wallId));
            // An itemId of 0 or below means every prize item of the wall; the list holds at most
            // the first page of 5000 rows.
            if (itemId > 0)
            {
                fs.Add(FilterCondition.CreateFilterCondition("LuckyItemId", itemId));
            }
            var pager = GetPagerByFilters(fs, 1, 5000);
            if (pager == null || pager.Data == null)
            {
                return null;
            }
            return pager.Data;
        }

        //中奖人数
        public long GetLuckyCount(string wallId, long itemId)
        {
            List<FilterCondition> fs = new List<FilterCondition>();
            fs.Add(FilterCondition.CreateFilterCondition("WallId", wallId));
            // Only Status 0 rows are counted here, unlike GetLuckyList, which returns rows of any
            // status.
            fs.Add(FilterCondition.CreateFilterCondition("Status", 0));
            if (itemId > 0)
            {
                fs.Add(FilterCondition.CreateFilterCondition("LuckyItemId", itemId));
            }
            return GetListCountByFilters(fs);
        }

        public long GetUnloadLuckyCount(string wallId)
        {
            List<FilterCondition> fs = new List<FilterCondition>();
            // Both conditions must match, so this counts rows of the wall that still need
            // upload.
            fs.Add(FilterCondition.CreateFilterCondition("WallId", wallId, SignIn.Common.Enums.FilterLogicType.And));
            fs.Add(FilterCondition.CreateFilterCondition("NeedUpload", true, SignIn.Common.Enums.FilterLogicType.And));
            return GetListCountByFilters(fs);
        }

        public long MarkUpload(string wallId, bool upload)
        {
            List<FilterCondition> fs = new List<FilterCondition>();
            // Only rows still flagged NeedUpload are touched, so MarkUpload(wallId, false) clears
            // the flag after an upload; the return value is whatever UpdateByFilters reports.
            fs.Add(FilterCondition.CreateFilterCondition("WallId", wallId, SignIn.Common.Enums.FilterLogicType.And));
            fs.Add(FilterCondition.CreateFilterCondition("NeedUpload", true, SignIn.Common.Enums.FilterLogicType.And));

            return this.UpdateByFilters(fs, x => x.NeedUpload = upload);
        }

        public long UnUsedWinnerCount(string wallId)
        {
            List<FilterCondition> fs = new List<FilterCondition>();
            fs.Add(FilterCondition.CreateFilterCondition("WallId", wallId));
            // Status 1 marks the unused winners counted here and listed by UnUsedWinnerList.
            fs.Add(FilterCondition.CreateFilterCondition("Status", 1));
            return GetListCountByFilters(fs);
        }

        public IList<CLLuckyWinner> UnUsedWinnerList(string wallId)
        {
            List<FilterCondition> fs = new List<FilterCondition>();
            fs.Add(FilterCondition.CreateFilterCondition("WallId", wallId));
            fs.Add(FilterCondition.CreateFilterCondition("Status", 1));
            // Capped at the first 5000 rows; pager.Data is returned as is, so it may be null.
            var pager = GetPagerByFilters(fs, 1, 5000);
            if (pager == null)
            {
                return null;
            }
            return pager.Data;
        }

        private void MakeSureSaveUser(CLLuckyWinner user, int loopTime)
        {
            if (user == null)
            {
                return;
            }

            // A LocalId below 1 after the first save is taken to mean the write did not land.
            this.AddOrUpdate(user);
            if (user.LocalId < 1)
            {
                BackgroundWorker bw = new BackgroundWorker();
                // The retries run off the calling thread, so the method returns before they
                // finish; each attempt saves again, stops once LocalId is positive, and otherwise
                // waits 200 ms before the next try.
                bw.DoWork += (sender, args) =>
                {

                    int i = 0;
                    while (i++ < loopTime)
                    {
                        this.AddOrUpdate(user);
                        if (user.LocalId > 0)
                        {
                            break;
                        }
                        Thread.Sleep(200);
                        Console.WriteLine("import data write error!");
                    }
                };

                bw.RunWorkerAsync();

            }
        }
        public void MakeSureSaveUser(CLLuckyWinner user)
        {
            // With loopTime 300, the background loop allows 300 attempts at 200 ms apart, about a
            // minute of waiting.
            this.MakeSureSaveUser(user, 300);
        }
    }

}
