/*
 * Loads and saves an event's screen style configurations, both on the remote server and in a local
 * JSON file. Each style carries its system setting twice: SystemSetting is a JSON string that gets
 * persisted, and SystemSettingModel is the parsed object that JSON ignores. The model has to be
 * rebuilt from the string after loading, and it has to be written back into the string before
 * saving locally. Server reads keep only styles of version 2, and server saves tag the upload with
 * that version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using HttpMethod = SignIn.Common.Enums.HttpMethod;

namespace SignIn.ExternalScreen.Classes
{
    /// <summary>
    /// 可视化配置管理
    /// </summary>
    public class EventScreenStyleManager
    {
        /// <summary>
        /// 样式版本
        /// </summary>
        private const int StyleVersion = 2;

        /// <summary>
        /// 获取当前活动的大屏配置
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        public static IList<ExternalScreenStyle> GetEventScreenStyles(string eid)
        {
            // If fetching or parsing the list fails, the method returns an empty list and does not
            // throw.
            try
            {
                var uri = OAuthBase.BuildUri($"/EventV5/ExternalScreen/GetEventExternalScreenStyleConfigsHandler.ashx?eid={eid}");
                var jsonModel = HttpHelper.GetUrlContent(uri, HttpMethod.Get);
                var models = JsonConvert.DeserializeObject<List<ExternalScreenStyle>>(jsonModel);
                // A new ExternalScreenStyle starts at version 1 in its constructor, so a server
                // entry that has no version field stays at 1 and is dropped here.
                models = models.Where(t => t.Version == StyleVersion).ToList();
                foreach (var item in models)
                {
                    try
                    {
                        // A setting string that is null or unparsable falls back to the built-in
                        // defaults, so the style is kept rather than removed.
                        item.SystemSettingModel = JsonConvert.DeserializeObject<ExternalScreenSystemSetting>(item.SystemSetting);
                    }
                    catch
                    {
                        item.SystemSettingModel = ExternalScreenSystemSetting.GetDefaultNewSystemSetting();
                    }
                }
                return models;
            }
            catch
            {
                return new List<ExternalScreenStyle>();
            }
        }

        /// <summary>
        /// 保存大屏样式
        /// </summary>
        /// <param name="style"></param>
        public static void SaveEventScreenStyle(ExternalScreenStyle style)
        {
            if (style == null) throw new ArgumentNullException(nameof(style));
            // Name and path are free text and are escaped for the query string. The body sends the
            // serialized SystemSettingModel as the "setting" form field, not the SystemSetting
            // string.
            var uri = OAuthBase.BuildUri(
                $"/EventV5/ExternalScreen/SaveEventExternalScreenStyleConfigHandler.ashx?eid={style.EventId}&name={Uri.EscapeDataString(style.FileConfigName ?? string.Empty)}&id={style.FileConfigId}&path={Uri.EscapeDataString(style.FileConfigPath ?? string.Empty)}&version={StyleVersion}");
            var formamrser = JsonConvert.SerializeObject(style.SystemSettingModel);
            var parameters = new[] { new KeyValuePair<string, string>("setting", formamrser) };
            var result = HttpHelper.GetUrlContent(uri, HttpMethod.Post, parameters);
            // The reply must parse as a JSON object. On failure its "data" text becomes the
            // exception message. On success the server-assigned FileConfigId is written back onto
            // the style, so later saves refer to the same record.
            if (result.TryParse(out JObject job))
            {
                var success = job["success"].Value<bool>();
                if (!success)
                    throw new Exception(job["data"].Value<string>());
                style.FileConfigId = job["data"]["FileConfigId"].Value<string>();
            }
            else
            {
                // A reply that is not a JSON object is raised with the raw text as the message.
                throw new Exception(result);
            }
        }

        /// <summary>
        /// 保存到本地
        /// </summary>
        /// <param name="style"></param>
        /// <param name="path"></param>
        public static void SaveStyleToLocal(ExternalScreenStyle style, string path)
        {
            try
            {
                // SystemSettingModel is excluded from JSON, so its current state is copied into
                // the string first; without this step, unsaved edits to the model would be lost
                // from the file.
                style.SystemSetting = JsonConvert.SerializeObject(style.SystemSettingModel);
                var jsonModel = JsonConvert.SerializeObject(style);
                using (var sw = new StreamWriter(path))
                {
                    sw.Write(jsonModel);
                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                // Write errors are only logged, and the caller gets no signal that the save
                // failed.
                Logger.Error<CefExtScreenViewProxy>(SR.GetResource("尝试保存当前配置文件时出错"), ex);
            }
        }

        /// <summary>
        /// 从本地加载配置信息
        /// </summary>
        /// <param name="configPath"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static bool TryLoadStyleFromLocal(string configPath, out ExternalScreenStyle style)
        {
            style = null;
            if (File.Exists(configPath))
            {
                try
                {
                    using (var sr = new StreamReader(configPath))
                    {
                        var jsonModel = sr.ReadToEnd();
                        style = JsonConvert.DeserializeObject<ExternalScreenStyle>(jsonModel);
                    }
                    // An empty setting string leaves SystemSettingModel null. A string that fails
                    // to parse is only logged, and the method still returns true with a null
                    // model, so callers must handle that case.
                    if (!string.IsNullOrEmpty(style.SystemSetting))
                    {
                        try
                        {
                            style.SystemSettingModel = JsonConvert.DeserializeObject<ExternalScreenSystemSetting>(style.SystemSetting);
                        }
                        catch (Exception ex)
                        {
                            Logger.Error<FrmScreenSetting>(SR.GetResource("尝试加载当前系统配置样式信息时出错"), ex);
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // Reaching this point means the file could not be read, or its content was not
                    // a style object. The method returns false and style stays null.
                    Logger.Error<CefExtScreenViewProxy>(SR.GetResource("尝试加载当前配置样式文件时出错"), ex);
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Record exchanged with the server and the local file. Version is 1 for a new object, and only
    /// stored data can set it to another value.
    /// </summary>
    [Serializable]
    public class ExternalScreenStyle
    {
        public ExternalScreenStyle()
        {
            Version = 1;
        }

        public string FileConfigId { get; set; }

        public string EventId { get; set; }

        public string FileConfigName { get; set; }

        public string FileConfigPath { get; set; }

        [System.ComponentModel.DefaultValue(1)]
        public int Version { get; set; }

        /// <summary>
        /// 系统的相关配置
        /// </summary>
        public string SystemSetting { get; set; }

        /// <summary>
        /// Kept out of JSON, so this field is filled only through the SystemSetting string.
        /// </summary>
        [JsonIgnore]
        public ExternalScreenSystemSetting SystemSettingModel { get; set; }
    }
}
