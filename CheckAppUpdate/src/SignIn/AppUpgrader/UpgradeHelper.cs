/*
 * Static helpers for an upgrade tool: error logging, a rounded window region, archive extraction,
 * HTTP text requests, URL joining and file download. The methods share no state and each does its
 * I/O synchronously on the caller's thread; GetUrlContent also hands every request to
 * FrmDoUpgrade.ProcessVersionHeader before sending it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using SignIn.Common.Enums;

namespace SignIn.AppUpgrader
{
    public static class UpgradeHelper
    {
        /// <summary>
        /// 记录错误日志，一般在 catch方法中调用
        /// </summary>
        /// <param name="ex"></param>
        public static void SaveException(Exception ex)
        {
            // Appends to Errors.log in the base directory, writing the time and the full exception
            // text, stack trace included.
            StreamWriter streamWriter = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Errors.log"), true);
            streamWriter.WriteLine(DateTime.Now);
            streamWriter.WriteLine(ex.ToString());
            streamWriter.Close();
        }

        /// <summary>
        /// Clips a control to a rectangle whose four corners are cut in small steps, using its
        /// current Width and Height; after a resize the region no longer matches until this is
        /// called again.
        /// </summary>
        public static void SetRoundRegion(this Control control)
        {
            List<Point> points = new List<Point>();
            int width = control.Width;
            int height = control.Height;
            // 36 points trace the outline from the left edge across the top, down the right, back
            // along the bottom and up; each corner steps in 5 pixels, so for width 100 and height
            // 40 the top edge runs from x 5 to 95 and the left edge from y 5 to 35.
            points.Add(new Point(0, 5));
            points.Add(new Point(1, 5));
            points.Add(new Point(1, 3));
            points.Add(new Point(2, 3));
            points.Add(new Point(2, 2));
            points.Add(new Point(3, 2));
            points.Add(new Point(3, 1));
            points.Add(new Point(5, 1));
            points.Add(new Point(5, 0));
            points.Add(new Point(width - 5, 0));
            points.Add(new Point(width - 5, 1));
            points.Add(new Point(width - 3, 1));
            points.Add(new Point(width - 3, 2));
            points.Add(new Point(width - 2, 2));
            points.Add(new Point(width - 2, 3));
            points.Add(new Point(width - 1, 3));
            points.Add(new Point(width - 1, 5));
            points.Add(new Point(width, 5));
            points.Add(new Point(width, height - 5));
            points.Add(new Point(width - 1, height - 5));
            points.Add(new Point(width - 1, height - 3));
            points.Add(new Point(width - 2, height - 3));
            points.Add(new Point(width - 2, height - 2));
            points.Add(new Point(width - 3, height - 2));
            points.Add(new Point(width - 3, height - 1));
            points.Add(new Point(width - 5, height - 1));
            points.Add(new Point(width - 5, height));
            points.Add(new Point(5, height));
            points.Add(new Point(5, height - 1));
            points.Add(new Point(3, height - 1));
            points.Add(new Point(3, height - 2));
            points.Add(new Point(2, height - 2));
            points.Add(new Point(2, height - 3));
            points.Add(new Point(1, height - 3));
            points.Add(new Point(1, height - 5));
            points.Add(new Point(0, height - 5));
            Point[] applyPoints = points.ToArray();
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddPolygon(applyPoints);
            control.Region = new Region(graphicsPath);
        }



        /// <summary>
        /// Extracts every file entry of a zip into unZipDir, creating folders as needed and
        /// overwriting existing files; an optional password is applied when not empty.
        /// </summary>
        public static void UnZipFile(string zipFilePath, string unZipDir, string password = "")
        {
            // Only the empty string is rejected here; a null path fails later in the calls below.
            if (zipFilePath == string.Empty)
            {
                throw new ArgumentNullException("zipFilePath");
            }
            if (!File.Exists(zipFilePath))
            {
                throw new FileNotFoundException("压缩文件不存在！");
            }

            if (unZipDir == string.Empty)
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            // A trailing separator lets entry names be appended directly when building
            // entryFullPath.
            if (!unZipDir.EndsWith("//"))
                unZipDir += "//";
            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);

            using (ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipFilePath)))
            {

                if (!string.IsNullOrEmpty(password))
                {
                    zipInputStream.Password = password;
                }



                ZipEntry theEntry;
                while ((theEntry = zipInputStream.GetNextEntry()) != null)
                {
                    string entryFullPath = Path.GetFullPath(unZipDir + theEntry.Name);
                    // Entries that resolve outside unZipDir, such as ..\x.dll, are skipped without
                    // any error being reported.
                    if (!entryFullPath.StartsWith(Path.GetFullPath(unZipDir), StringComparison.OrdinalIgnoreCase))
                        continue;
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    // Creates the entry's subfolder first so File.Create below can open the file
                    // in it.
                    if (!string.IsNullOrEmpty(directoryName) && directoryName.Length > 0)
                    {
                        string path = Path.Combine(unZipDir, directoryName);
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                    }

                    // Directory entries have an empty file name, so nothing is written for them.
                    if (fileName != string.Empty)
                    {
                        // File.Create truncates an existing file, so no tail of an old version
                        // remains.
                        using (FileStream fileStream = File.Create(entryFullPath))
                        {

                            int size = 4096;
                            byte[] buffer = new byte[size];
                            while (true)
                            {
                                size = zipInputStream.Read(buffer, 0, buffer.Length);

                                if (size <= 0)
                                {
                                    break;
                                }

                                fileStream.Write(buffer, 0, size);
                            }
                        }
                    }
                }
            }
        }

        public static string GetUrlContent(Uri url, HttpMethod method, params KeyValuePair<string, string>[] pairs)
        {
            // GET sends the pairs in the query, POST as a form body; the reply is read as UTF-8 text.
            string data = string.Join("&", Array.ConvertAll(pairs, p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            if (method == HttpMethod.GET && data != "")
                url = new Uri(url.AbsoluteUri + (url.Query == "" ? "?" : "&") + data);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method == HttpMethod.POST ? "POST" : "GET";
            FrmDoUpgrade.ProcessVersionHeader(request);
            if (method == HttpMethod.POST)
            {
                byte[] body = System.Text.Encoding.UTF8.GetBytes(data);
                request.ContentType = "application/x-www-form-urlencoded";
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
                return reader.ReadToEnd();
        }
        public static string CombineUrl(string start, string end)
        {
            // An absolute end ignores start entirely.
            if (end.StartsWith("http://") || end.StartsWith("https://"))
                return end;
            if (end.StartsWith("/"))
                return (start.IndexOf("/", 8) >= 0 ? start.Substring(0, start.IndexOf("/", 8)) : start) + end;
            if (end.StartsWith("?"))
            {
                // A query end replaces any query already on start, or is simply appended.
                if (start.IndexOf("?") >= 0)
                    return start.Substring(0, start.IndexOf("?")) + end;
                return start + end;
            }
            // Otherwise end replaces the last path segment: start .../a/b with end c gives
            // .../a/c.
            return start.Substring(0, start.LastIndexOf("/") + 1) + end;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string DownloadFile(string url, string fileName)
        {





            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.AllowAutoRedirect = true;
            request.Method = "Get";
            // 600000 ms is ten minutes for the response and each read.
            request.Timeout = 600000;

            HttpWebResponse response = request.GetResponse() as HttpWebResponse;

            Stream stream = response.GetResponseStream();
            StreamReader sr = new StreamReader(stream);
            //创建本地文件流
            Stream outStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            //从网络读内容写入流
            byte[] buffer = new byte[1024];
            // Copies the response in 1024-byte chunks until Read returns 0; FileMode.Create above
            // overwrites any existing file.
            int l = stream.Read(buffer, 0, buffer.Length);
            while (l > 0)
            {
                outStream.Write(buffer, 0, l);
                l = stream.Read(buffer, 0, buffer.Length);
            }
            outStream.Close();
            stream.Close();
            response.Close();
            Thread.Sleep(1000);

            // Returns the path it was given, after the file has been written and closed.
            return fileName;
        }


    }
}
