/*
 * Loads the current event's spots from the remote model, caches them in RunFrameworkManager and
 * serves them as pages of six DTOs for selection screens. GetEventSpotList always goes to the
 * server and overwrites the cache with whatever comes back, null included, while the paging method
 * reuses the cache unless refresh is set or nothing is cached yet.
 */
using System.Collections.Generic;
using System.Linq;
using SignIn.Common.Enums;
using SignIn.Common.Page;
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Entites.Respones;
using SignIn.SelfService.Core.Remote;

namespace SignIn.SelfService.Core.Business
{
    public class EventSpotManager
    {
        public static readonly EventSpotManager Default = new EventSpotManager();
        private readonly EventSpotRemoteModel _eventSpotRemoteModel;
        public EventSpotManager()
        {
            _eventSpotRemoteModel = new EventSpotRemoteModel();
        }

        public List<CLSpot> GetEventSpotList()
        {
            // Needs the authorization info to be set, since the event id comes from it.
            var result = _eventSpotRemoteModel.GetEventSpots(App.AuthStateMananger.AuthorizationInfo.EventId);
            App.RunFrameworkManager.ChangeCacheEventSpotList(result);
            return result;
        }

        public PageData<ResSpotDto> GetEventSpotsPage(int pageIndex, MachineUseModeType machineUseModeType, bool refresh = false)
        {
            // Page numbers start at 1; 0 or a negative value selects the first page.
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            int pageSize = 6;

            List<CLSpot> allData = App.RunFrameworkManager.CacheEventSpotList;
            if (refresh || allData == null)
            {
                allData = GetEventSpotList();
            }

            if (allData == null)
            {
                allData = new List<CLSpot>();
            }
            // Recycled spots are never listed; in NormalTemplateMode only scan spots are kept as
            // well.
            allData = allData.Where(t => !t.IsRecycled).ToList();
            if (machineUseModeType == MachineUseModeType.NormalTemplateMode)
            {
                allData = allData.Where(t => t.SpotType == SignIn.Common.Enums.HYEnum.ScanSpotType.Scan).ToList();
            }

            List<ResSpotDto> resDatas = allData.Select(l => new ResSpotDto
            {
                Title = l.Title,
                SpotId = l.SpotId,
                SpotType = l.SpotType,
                IsNeedCollectJoinImage = l.SpotAction == 5
            }).ToList();

            PagedList<ResSpotDto> pagedList = resDatas.ToPagedList(pageIndex, pageSize);
            // A page past the end is moved to the last page: 13 spots make 3 pages, so asking for
            // page 5 returns page 3 with one spot.
            if (pageIndex > pagedList.TotalPageCount)
            {
                pageIndex = pagedList.TotalPageCount;
                pagedList = resDatas.ToPagedList(pageIndex, pageSize);
            }
            return pagedList.ToPageData();
        }
    }
}
