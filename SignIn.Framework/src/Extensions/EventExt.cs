/*
 * Extension helpers for events. They build remote file URLs from relative paths and resolve the
 * event's local image folders under the application base directory, creating them on demand. They
 * also copy, load, test and delete the event's QR-code logo and other images, and assemble the
 * join-form field list shown for an event. Local paths start from GetEventImageBaseDirectory, and
 * the design and cover folders nest inside it in that order. Image loads and JSON option parsing
 * log their failures and report false or null, while invalid save arguments throw.
 */
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework.Constants;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace SignIn.Framework.Extensions
{
    public static class EventExt
    {
        /// <summary>
        /// Turns a relative file path into an absolute URL on the file API server. Null or empty
        /// input gives null, and an http or https value is returned as is. Slashes are trimmed on
        /// both sides of the join so that one slash joins them; for example, a server value 'S/'
        /// and '/a.png' give 'S/a.png'.
        /// </summary>
        public static string GetRemoteFromPart(this string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            //尝试转完整URL
            if (filename.IsWebFile())
            {
                return filename;
            }

            return string.Format("{0}/{1}",
                                 Builtin.Application.FileApiServerUri.TrimEnd(new[] { '/' }).Trim(),
                                 filename.TrimStart(new[] { '/' }).Trim());
        }

        /// <summary>
        /// Works like the one-argument overload but takes the base from the caller. The base is
        /// prepended verbatim with no separator added, so it must end with its own slash. The
        /// filename loses slashes at both ends; for example, base 'B/' and '/x/y.jpg/' give
        /// 'B/x/y.jpg'.
        /// </summary>
        public static string GetRemoteFromPart(this string filename,string imgServerBaseUri)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            //尝试转完整URL
            if (filename.IsWebFile())
            {
                return filename;
            }

            return string.Format("{0}{1}", imgServerBaseUri, filename.Trim(new[] { '/' }).Trim());
        }

        /// <summary>
        /// Builds a resized-image URL on the file API server. The path holds the configured maximum
        /// width followed by 'x0', then the crop segment, then the relative path, plus a query that
        /// turns redirects off. Absolute http or https URLs pass through unchanged.
        /// </summary>
        public static string GetCompressedImageUrl(string partUrl)
        {
            if (partUrl.IsWebFile())
            {
                return partUrl;
            }

            return string.Format("{0}/{1}x0/crop_true/{2}?allowRedirect=false",
                                 Builtin.Application.FileApiServerUri.TrimEnd(new[] {'/'}).Trim(),
                                 Builtin.DefaultValueConstants.DefaultDownEventJoinImageMaxWidth,
                                 partUrl.TrimStart(new[] { '/' }).Trim());
        }

        #region Event Card Design Image Base Directory
        
        /// <summary>
        /// Resolves an image path relative to the event folder. Slashes of either kind are trimmed
        /// from both ends so Path.Combine does not treat the part as rooted and discard the base.
        /// Null or empty input is returned unchanged and does not touch the disk.
        /// </summary>
        public static string GetEventImageFullPath(long eid, string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                return Path.Combine(GetEventImageBaseDirectory(eid), path.Trim(new[] { '/', '\\' }));
            }

            return path;
        }

        internal static string GetEventImageBaseDirectory(this CLEvent cEvent)
        {
            if (cEvent == null)
            {
                throw new ArgumentNullException("cEvent");
            }

            return GetEventImageBaseDirectory(cEvent.EventId);
        }

        /// <summary>
        /// Returns the per-event folder under the application base directory with a trailing
        /// separator, creating the folder if it is absent. Most other local path helpers here go
        /// through this method, so calling them has the side effect of creating this folder.
        /// </summary>
        internal static string GetEventImageBaseDirectory(long eventId)
        {
            // Built with the platform's separator: a native image save (libgdiplus under Mono) gets no backslash mapping.
            string baseDirectoryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                                 EventConstant.EventImageBaseDirectoryName, eventId.ToString()) + Path.DirectorySeparatorChar;
            if (!Directory.Exists(baseDirectoryPath))
            {
                Directory.CreateDirectory(baseDirectoryPath);
            }
            return baseDirectoryPath;
        }

        #endregion

        #region EventCardDesignImageBaseDirectory

        internal static string GetEventCardDesignImageBaseDirectory(this CLEvent e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            return GetEventCardDesignImageBaseDirectory(e.EventId);
        }

        /// <summary>
        /// Nests the card-design folder inside the event folder and creates it on demand. The
        /// cover-folder helper below builds on this one, so asking for the cover folder creates all
        /// three levels.
        /// </summary>
        internal static string GetEventCardDesignImageBaseDirectory(long eid)
        {
            string directoryPath = Path.Combine(GetEventImageBaseDirectory(eid),
                                                EventConstant.EventCardDesignImagDirectoryName);

            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            return directoryPath;
        }

        public static string GetEventCardDesignCoverImageBaseDirectory(this long eid)
        {
            string directoryPath = Path.Combine(GetEventCardDesignImageBaseDirectory(eid),
                                                EventConstant.EventCardDesignCoverImagDirectoryName);

            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            return directoryPath;
        }

        #endregion

        #region CLEvent MyRegion

        #region IsThisEventWebFileDirectory

        /// <summary>
        /// Returns true when the path lies under the event's web-file subfolder. The check is a
        /// case-insensitive string prefix with no normalization, so a path using other separators
        /// or relative segments will not match. A null event or empty path gives false before any
        /// folder is created.
        /// </summary>
        public static bool IsThisEventWebFileDirectory(this CLEvent e, string path)
        {
            if (e == null || string.IsNullOrEmpty(path))
            {
                return false;
            }

            string webFileBaseDirectory = Path.Combine(GetEventImageBaseDirectory(e),
                                                       DefaultConstant.WebFileDirectoryName);

            return path.StartsWith(webFileBaseDirectory, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #endregion

        #region String MyRegion

        /// <summary>
        /// Only the scheme prefix is checked, ignoring case; anything else, including other
        /// schemes, counts as a local or relative path.
        /// </summary>
        public static bool IsWebFile(this string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            return path.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) ||
                   path.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region SaveFileToImageCatalog

        /// <summary>
        /// Copies a source file into the event folder, overwriting any file with the same target
        /// name, and returns the full target path. An empty rename keeps the source file name. A
        /// null event or a missing source throws before anything is written.
        /// </summary>
        public static string SaveFileToImageCatalog(this CLEvent cEvent, string sourcePath, string rename = "")
        {
            if (cEvent == null)
            {
                throw new ArgumentNullException("cEvent");
            }

            if (string.IsNullOrEmpty(sourcePath) || !File.Exists(sourcePath))
            {
                throw new ArgumentException(SR.GetResource("无效的源文件路径或者源文件不存在！"));
            }

            string filename = Path.GetFileName(sourcePath);
            string targetBaseDirectoryPath = GetEventImageBaseDirectory(cEvent.EventId);

            if (!Directory.Exists(targetBaseDirectoryPath))
            {
                Directory.CreateDirectory(targetBaseDirectoryPath);
            }

            string targetPath = Path.Combine(targetBaseDirectoryPath,
                                             !string.IsNullOrEmpty(rename) ? rename : filename);

            File.Copy(sourcePath, targetPath, true);

            return targetPath;
        }

        #endregion

        #region qrcode logo

        /// <summary>
        /// Loads the event's fixed-name QR-code logo when the file exists. Load errors are logged
        /// and yield false with logo left null.
        /// </summary>
        public static bool TryLoadQrCodeLogo(this CLEvent e, out Image logo)
        {
            logo = null;
            if (e.HasQrCodeLogo())
            {
                try
                {
                    string path = Path.Combine(GetEventImageBaseDirectory(e),
                                               EventConstant.EventQrCodeLogoName);

                    logo = ImageHelper.LoadImageFromFileByReadOnly(path);
                    return true;
                }
                catch (Exception exception)
                {
                    Logger.Error(new Exception(SR.GetResource("加载二维码自定义LOGO失败"), exception));
                    return false;
                }
            }
            return false;
        }

        public static bool HasQrCodeLogo(this CLEvent e)
        {
            return File.Exists(Path.Combine(GetEventImageBaseDirectory(e),
                                               EventConstant.EventQrCodeLogoName));
        }

        /// <summary>
        /// The logo is stored through the generic copy under the fixed logo name. Saving again
        /// therefore replaces the previous logo, and HasQrCodeLogo, TryLoadQrCodeLogo and
        /// ClearQrCodeLogo all find it at the same path.
        /// </summary>
        public static string SaveQrCodeLogo(this CLEvent e, string sourcePath)
        {
            return SaveFileToImageCatalog(e, sourcePath, EventConstant.EventQrCodeLogoName);
        }

        /// <summary>
        /// Deletion is skipped when no logo exists, so calling this twice is harmless.
        /// </summary>
        public static void ClearQrCodeLogo(this CLEvent e)
        {
            string targetPath = Path.Combine(GetEventImageBaseDirectory(e),
                                             EventConstant.EventQrCodeLogoName);

            if (File.Exists(targetPath))
            {
                File.Delete(targetPath);
            }
        }

        #endregion

        #region Load Image

        /// <summary>
        /// Loads an image stored under the event folder by a relative name. False means the name
        /// was empty, the file was missing or loading failed; only a load failure is logged, along
        /// with the event title.
        /// </summary>
        public static bool TryLoadEventImage(this CLEvent e, string imgName, out Image img)
        {
            img = null;

            if (string.IsNullOrEmpty(imgName))
            {
                return false;
            }
 
            //防止传入错误的文件分隔符
            imgName = imgName.Replace("/", "\\").TrimStart(new char[]{'\\'});
            // Leading separators are stripped above because Path.Combine returns a rooted second
            // argument as is, which would drop the event folder from the path. A null event throws
            // inside the directory lookup and is caught here, hence the 'null' title in the log.
            try
            {
                string imagePath = Path.Combine(GetEventImageBaseDirectory(e),
                                            imgName);

                if (File.Exists(imagePath))
                {
                    img = ImageHelper.LoadImageFromFileByReadOnly(imagePath);
                    return true;
                }

            }
            catch (Exception exception)
            {
                Logger.Error(new Exception(string.Format(SR.GetResource("加载会议{0}下面的图片{1}出错！"),
                                                         e == null ? "null" : e.Title,
                                                         imgName),
                                           exception));
 
            }

            return false;

        }

        /// <summary>
        /// Chooses the join-form fields for an event. With no join categories it uses the event's
        /// own fields, and with one category that category's fields. With several, it uses the
        /// category whose id matches cateId, or nothing if none matches, or the event's fields when
        /// cateId is 0 or less. Each source is copied into a new list, so the additions below never
        /// change the event's collections.
        /// </summary>
        public static IList<CLEventUserJoinField> GetCurrentFields(this CLEvent e,long cateId=0,bool showCateFields=false)
        {
            var result = new List<CLEventUserJoinField>();
            if (e != null)
            {
                if (e.JoinCates == null || e.JoinCates.Count <= 0)
                {
                    result = e.Fields.OrderBy(t => t.SortId).ToList();   
                }
                else if (e.JoinCates.Count == 1)
                {
                    result = e.JoinCates[0].JoinFields.ToList();
                }
                else
                {
                    if (cateId > 0)
                    {
                        var cate = e.JoinCates.FirstOrDefault(t => t.CateId == cateId);
                        if (cate != null)
                        {
                            result = cate.JoinFields.ToList();
                        }
                    }
                    else
                    {
                        result = e.Fields.ToList();
                    }
                }
            }
            // Each optional category or ticket column is appended only when no field with the same
            // FieldName is already present. The market-channel pair below follows the same rule
            // when any non-default channel exists.
            if (showCateFields)
            {
                if (!result.Exists(t=>t.FieldName==CLEventUserJoinField.JoinCateNameField.FieldName))
                {
                    result.Add(CLEventUserJoinField.JoinCateNameField);
                }
                if (!result.Exists(t=>t.FieldName==CLEventUserJoinField.JoinCateIdField.FieldName))
                {
                    result.Add(CLEventUserJoinField.JoinCateIdField);
                }
                if (!result.Exists(t=>t.FieldName==CLEventUserJoinField.TicketTitleField.FieldName))
                {
                    result.Add(CLEventUserJoinField.TicketTitleField);
                }
                if (!result.Exists(t=>t.FieldName==CLEventUserJoinField.TicketIdField.FieldName))
                {
                    result.Add(CLEventUserJoinField.TicketIdField);
                }
                if (!result.Exists(t=>t.FieldName==CLEventUserJoinField.TicketPriceField.FieldName))
                {
                    result.Add(CLEventUserJoinField.TicketPriceField);
                }
            }

            if (e.NeedShowMarketChannelsInfo())
            {
                if (!result.Exists(t=>t.FieldName==CLEventUserJoinField.ChannelNameField.FieldName))
                {
                    result.Add(CLEventUserJoinField.ChannelNameField);
                } 
                if (!result.Exists(t=>t.FieldName==CLEventUserJoinField.ChannelIdField.FieldName))
                {
                    result.Add(CLEventUserJoinField.ChannelIdField);
                }
            }

            // Fields of the MarketChannel type are dropped, and a stable sort by SortId places the
            // appended fields among the rest, with ties keeping insertion order. For example,
            // source fields with SortId 2 and 1 plus an added field with SortId 1 come out as the
            // source 1, then the added 1, then 2.
            return result.Where(t=>t.FieldType!=HYEnum.EventCustomFieldType.MarketChannel).OrderBy(t=>t.SortId).ToList();
        }

        /// <summary>
        /// Returns true when the categories hold more than one ticket in total, counting only
        /// categories that have a ticket list. For example, two categories with one ticket each
        /// give 2, so true, while a single ticket gives false.
        /// </summary>
        public static bool NeedShowTickectInfo(this CLEvent e)
        {
            if (e !=null && e.JoinCates!=null && e.JoinCates.Count >0 )
            {
                return e.JoinCates.Where(t=>t.Tickets!=null).Sum(t=>t.Tickets.Count) >1;
            }
            return false;
        }

        /// <summary>
        /// Returns true when any market channel is not the default one; a null event, a null list
        /// or an empty list gives false.
        /// </summary>
        public static bool NeedShowMarketChannelsInfo(this CLEvent e)
        {
            if (e !=null && e.MarketChannels!=null)
            {
                return e.MarketChannels.Any(t=>t.ChannelType !=EvtaTraMarketChannel.EventMarketChannelEnum.DefaultChannel);
            }
            return false;
        }

        /// <summary>
        /// Parses the field's JSON extra data into select options. It returns null for a null
        /// field, empty data, or JSON that fails to deserialize, which is logged.
        /// </summary>
        public static SelectFieldExtraOptions GetExtraOptions(this CLEventUserJoinField field)
        {
            if (field != null && !string.IsNullOrEmpty(field.ExtraObject))
            {
                try
                {
                   return JsonConvert.DeserializeObject<SelectFieldExtraOptions>(field.ExtraObject);
                }
                catch (Exception exception)
                {
                    Logger.Error(exception);
                }
            }
            return null;
        }

        /// <summary>
        /// Parses the extra data on its own instead of through GetExtraOptions; a failed or null
        /// parse counts as disabled.
        /// </summary>
        public static bool EnableOtherOption(this CLEventUserJoinField field)
        {
            if (field != null && !string.IsNullOrEmpty(field.ExtraObject))
            {
                try
                {
                    var extraOptions = JsonConvert.DeserializeObject<SelectFieldExtraOptions>(field.ExtraObject);
                    return extraOptions != null && extraOptions.IsOpenOtherOptions;
                }
                catch (Exception exception)
                {
                    Logger.Error(exception);
                }
            }
            return false;
        }

        /// <summary>
        /// Single-select, multi-select, join-category and radio fields count as select fields; a
        /// null field does not.
        /// </summary>
        public static bool IsSelectField(this CLEventUserJoinField field)
        {
            return field != null && (field.FieldType == HYEnum.EventCustomFieldType.Select ||
                                     field.FieldType == HYEnum.EventCustomFieldType.MulitSelect ||
                                     field.FieldType == HYEnum.EventCustomFieldType.JoinCateType ||
                                     field.FieldType == HYEnum.EventCustomFieldType.Radio);
        }
        /// <summary>
        /// Divides by the rate and rounds to two decimals with Math.Round's default to-even rule at
        /// midpoints. For example, 100 at rate 6.5 is 15.3846..., giving 15.38. Because this is
        /// double division, a zero rate yields infinity or NaN instead of an exception.
        /// </summary>
        public static double GetUSDRateMoney(double money, double rate)
        {
           return  Math.Round(money / rate, 2);
        }
        #endregion
}
}
