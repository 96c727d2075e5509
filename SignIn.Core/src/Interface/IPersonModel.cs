/*
 * Keeps CLPerson records for a wall. One paged read by user type and update time is tagged
 * AutoDownload with IWallRemote; the rest are local counts, draws, show lists and deletion.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Common.Filters;
using SignIn.Common;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IPersonModel : IModelBase<CLPerson>
    {
        [AutoDownload(typeof(IWallRemote))]
        List<CLPerson> GetWallPerson(string wallId, int userType, int page, int pageSize, DateTime updateTime);
        long GetWallPersonCount(string wallId);
        /// <summary>
        /// Takes filters, a list of winners to keep out and a count topn, and returns an array
        /// instead of a list.
        /// </summary>
        CLPerson[] GetRandomList(List<FilterCondition> filters, IList<CLLuckyWinner> keepOutList,int topn);
        List<CLPerson> GetShowPerson(string wallId, int topn);
        CLPerson GetLastOne(FilterCondition fc);
        void DeleteAll();
    }
}
