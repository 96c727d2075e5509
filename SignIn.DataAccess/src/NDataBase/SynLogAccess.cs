/*
 * Records CLSynLog entries grouped by Name and tracks their IsDoing flag. AddLog writes a record
 * in the background and retries until storing succeeds. GetTop and GetALLTop page the oldest
 * records for a name by AddTimeLong; GetTop keeps only those with IsDoing false. MarkDoing sets
 * the flag for a PKId, and GetUnDoingCount counts records with IsDoing false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    public class SynLogAccess : NAbstractDatabaseDao<CLSynLog>, ISynLogAccess
    {
        /// <summary>
        /// Stamps a new record with the current time as AddTimeLong and UpdateTime, IsDoing false
        /// and a fresh GUID PKId. The returned LocalId stays 0 when storing fails, because
        /// AddOrUpdate assigns it only inside its successful callback.
        /// </summary>
        public long AddLogCore(string Name,string Key,string Var)
        {
            CLSynLog log=new CLSynLog();
            log.AddTimeLong=Common.Common.ConvertToTimestamp(DateTime.Now);
            log.IsDoing=false;
            log.Key=Key;
            log.Name=Name;
            log.UpdateTime=DateTime.Now;
            log.Var=Var;
            log.PKId=Guid.NewGuid().ToString();
            AddOrUpdate(log);
            return log.LocalId;
        }
        /// <summary>
        /// An empty Name writes nothing. The work runs on a BackgroundWorker, so the caller neither
        /// waits nor sees the outcome. It makes up to 3000 attempts with a 200 ms pause after each
        /// failure, about 600 seconds in all, and each retry builds a new record with a new PKId
        /// and time.
        /// </summary>
        public void AddLog(string Name,string Key,string Var)
        {
            if(string.IsNullOrEmpty(Name))return;
            BackgroundWorker bg=new BackgroundWorker();
            bg.DoWork+= (sender,args) => {
                var times=0;
                while (times++ < 3000) {
                    var result = AddLogCore (Name, Key, Var);
                    if (result > 0)
                        break;
                    Thread.Sleep (200);
                    Console.WriteLine ("import data write error!");
                }
            };
            bg.RunWorkerAsync ();
        }

        /// <summary>
        /// Pages the n oldest records for Name by AddTimeLong, done or not, then reorders that page
        /// in memory by UpdateTime. Returns null for n below 1, an empty Name or no match.
        /// </summary>
        public IList<CLSynLog> GetALLTop (string Name, int n)
        {
            if (n < 1)
                return null;
            if (string.IsNullOrEmpty (Name))
                return null;
            var filter = new FilterCondition () {
                CompareType = FilterCompareType.Equal,
                KeyName = "Name",
                LogicType = FilterLogicType.And,
                OrderBy = new OrderByCondition () { OrderBy = OrderByType.Asc, OrderKeyName = "AddTimeLong" },
                Value = Name,
            };
            var page = GetPagerByFilter (filter, 1, n);
            if (page == null || page.Data == null || page.Data.Count < 1)
                return null;
            return page.Data.OrderBy (a => a.UpdateTime).ToList();
        }
        /// <summary>
        /// Pages like GetALLTop but keeps only records with IsDoing false, and orders the page in
        /// memory by AddTimeLong.
        /// </summary>
        public IList<CLSynLog> GetTop(string Name,int n)
        {
            if (n < 1)
                return null;
            if (string.IsNullOrEmpty(Name))
                return null;
            var filter = new FilterCondition()
            {
                CompareType = FilterCompareType.Equal,
                KeyName = "Name",
                LogicType = FilterLogicType.And,
                OrderBy = new OrderByCondition() { OrderBy = OrderByType.Asc, OrderKeyName = "AddTimeLong" },
                Value = Name,
            };
            // The parent's LogicType And joins this to the Name condition.
            filter.SubFilterConditions.Add(new FilterCondition()
            {
                CompareType = FilterCompareType.Equal,
                KeyName = "IsDoing",
                LogicType = FilterLogicType.And,
                Value = false
            });

            var page = GetPagerByFilter(filter, 1, n);
            if (page == null || page.Data == null || page.Data.Count < 1)
                return null;
            IList<CLSynLog> result = new List<CLSynLog>();
            // With n of 1 only the oldest match is returned; otherwise all matches in AddTimeLong order.
            if (n==1)
            {
                result.Add(page.Data.OrderBy(x=>x.AddTimeLong).First());
            }
            else
            {
                result = page.Data.OrderBy(x=>x.AddTimeLong).ToList();
            }
            return result;
        }
        /// <summary>
        /// Sets IsDoing to isOK on the records matched by the PKId condition; the count of updated
        /// records is discarded.
        /// </summary>
        public void MarkDoing(string id,bool isOK)
        {
            var filter = FilterCondition.CreateFilterCondition("PKId", id);
            UpdateByFilter(filter,x=> { x.IsDoing = isOK; });

        }

        /// <summary>
        /// Counts records matched by an IsDoing condition with the value false.
        /// </summary>
        public long GetUnDoingCount()
        {
            var filter=FilterCondition.CreateFilterCondition("IsDoing",false);
            return GetListCountByFilter(filter);
        }
    }
}
