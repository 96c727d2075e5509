// Stand-in for AForge.Video.DirectShow (AForge.NET, not served by any registry): the camera list that the settings
// and photo screens read. DirectShow exists only on Windows; here the video input devices are the video4linux
// devices of the machine (/sys/class/video4linux/videoN: name file, /dev/videoN as moniker).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AForge.Video.DirectShow
{
    /// <summary>
    /// Device categories that can be listed (only video input devices are known here).
    /// </summary>
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    /// <summary>
    /// One device: its display name and the moniker that opens it.
    /// </summary>
    public class FilterInfo
    {
        public FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }

        public string Name { get; private set; }

        public string MonikerString { get; private set; }
    }

    /// <summary>
    /// The devices of a category present on this machine, in device-number order.
    /// </summary>
    public class FilterInfoCollection : CollectionBase
    {
        public const string VideoDeviceClassPath = "/sys/class/video4linux";

        public FilterInfoCollection(Guid category)
        {
            if (category != FilterCategory.VideoInputDevice || !Directory.Exists(VideoDeviceClassPath)) return;
            var devices = Directory.GetDirectories(VideoDeviceClassPath, "video*")
                .Select(d => new { Dir = d, No = ParseNumber(Path.GetFileName(d)) })
                .Where(d => d.No >= 0)
                .OrderBy(d => d.No);
            foreach (var d in devices)
            {
                string nameFile = Path.Combine(d.Dir, "name");
                string name = File.Exists(nameFile) ? File.ReadAllText(nameFile).Trim() : Path.GetFileName(d.Dir);
                InnerList.Add(new FilterInfo(name, "/dev/" + Path.GetFileName(d.Dir)));
            }
        }

        public FilterInfo this[int index]
        {
            get { return (FilterInfo)InnerList[index]; }
        }

        private static int ParseNumber(string fileName)
        {
            int no;
            return int.TryParse(fileName.Substring("video".Length), out no) ? no : -1;
        }
    }
}
