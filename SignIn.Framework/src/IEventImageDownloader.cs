/*
 * Contract for starting image downloads for a list of joins or for spot card images.
 */
using SignIn.Entity;
using System.Collections.Generic;

namespace SignIn.Framework
{
    public interface IEventImageDownloader
    {
        void StartDownLoadJoinImages(IList<CLEventUserJoin> joins);

        void StartDownloadSpotCardImages(IList<CLSpot> spots);
    }
}
