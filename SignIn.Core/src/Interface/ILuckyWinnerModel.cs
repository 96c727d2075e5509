/*
 * Keeps CLLuckyWinner records per wall: a paged list tagged AutoDownload with IWallRemote, plus
 * untagged lists and counts by wall and item, upload marking, unused-winner queries, a save and
 * DeleteAll.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ILuckyWinnerModel : IModelBase<CLLuckyWinner>
    {
        [AutoDownload(typeof(IWallRemote))]
        List<CLLuckyWinner> GetLuckyWinnerList(string wallId, int page, int pageSize, Action ac);
        IList<CLLuckyWinner> GetLuckyList(string wallId, long itemId);
        long GetLuckyCount(string wallId, long itemId);
        long GetUnloadLuckyCount(string wallId);
        /// <summary>
        /// The flag to mark with is passed in, and the result is a count of type long rather than
        /// void.
        /// </summary>
        long MarkUpload(string wallId, bool upload);
        long UnUsedWinnerCount(string wallId);
        IList<CLLuckyWinner> UnUsedWinnerList(string wallId);
        void MakeSureSaveUser(CLLuckyWinner user);
        void DeleteAll();
    }
}
