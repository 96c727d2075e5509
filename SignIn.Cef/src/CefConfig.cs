/*
 * Builds CEF paths from the parent of the application base directory, then starts CEF once with a
 * zh-CN locale, a cache path and media streams enabled.
 */
using System;
using System.IO;
using CefSharp;

namespace SignIn.Cef
{
    using Cef = CefSharp.Cef;

    /// <summary>
    ///     特定的CEF配置设置。
    /// </summary>
    public static class CefConfig
    {
        public static string CookiePath
        {
            get { return Path.Combine(Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).FullName, "CachePath"); }
        }

        public static string LocalesPath
        {
            get { return Path.Combine(Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).FullName, "locales"); }
        }

        /// <summary>
        ///     高 DPI 支持
        /// </summary>
        public static void EnableHighDPISupport()
        {
            Cef.EnableHighDPISupport();
        }

        public static bool InitCef()
        {
            // The CEF cache and the default local cookie files both live under this CachePath
            // folder.
            var cachePath = CookiePath;
            var localesPath = LocalesPath;

            var settings = new CefSettings
            {
                CachePath = cachePath,
                LocalesDirPath = localesPath,
                PackLoadingDisabled = false,
                Locale = "zh-CN",

            };

            // Passed to CEF as a command-line switch with the value 1.
            settings.CefCommandLineArgs.Add("enable-media-stream", "1"); //enable-media-stream      

            //开启高清屏幕支持，可能会导致渲染模糊。
            EnableHighDPISupport();

            // If CEF is already initialized, this returns true without calling Initialize, so on a
            // second call the settings built above are ignored.
            return Cef.IsInitialized || Cef.Initialize(settings);
        }

        public static void Shutdown()
        {
            Cef.Shutdown();
        }
    }
}
