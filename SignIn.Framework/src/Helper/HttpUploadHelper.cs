/*
 * Posts files and form fields as a hand-built multipart/form-data request and returns the server's
 * JSON reply. MongoUpload wraps one file path in an UploadFile and decodes the reply as RespModel;
 * GetResponseString sends the request and reads the body as text; DoUpload builds a MIME part per
 * form field and per file, sets the exact ContentLength, streams every part with progress reports,
 * and closes with the final boundary. An optional BackgroundWorker receives percentage updates
 * during the write.
 */
using Newtonsoft.Json;
using SignIn.Framework.Resource;
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Web;
using System.Collections.Generic;

namespace SignIn.Framework.Helper
{
    /// <summary>
    /// 用于上传文件到服务器
    /// </summary>
    public static class HttpUploadHelper
    {
        public static List<FileNamePath> MongoUpload(string url,string filename,NameValueCollection col, BackgroundWorker worker = null)
        {
            // The reply body is decoded as JSON into RespModel; a null model gives null, otherwise
            // its data list is returned as is.
            RespModel<List<FileNamePath>> respModel = JsonConvert.DeserializeObject<RespModel<List<FileNamePath>>>(HttpUploadHelper.GetResponseString(url,new UploadFile[] { new UploadFile(filename) }, col, worker));
            if (respModel == null)
                return null;
            return respModel.data;
        }

        /// <summary>
        /// 执行上传任务
        /// </summary>
        /// <param name="url"></param>
        /// <param name="files"></param>
        /// <param name="form"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        private static string GetResponseString(string url,UploadFile[] files, NameValueCollection form, BackgroundWorker worker)
        {
            // Response, stream and reader are all disposed when reading ends, including when
            // reading throws.
            using (var resp = DoUpload((HttpWebRequest)WebRequest.Create(url), files, form, worker))
            {
                using (var respStream = resp.GetResponseStream())
                {
                    using (StreamReader sr = new StreamReader(respStream))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
        }

        private static HttpWebResponse DoUpload(HttpWebRequest req, UploadFile[] files, NameValueCollection form, BackgroundWorker worker)
        {
            //设置超时时间：10分钟
            req.Timeout = 10 * 60 * 1000;
            System.Collections.Generic.List<MimePart> parts = new System.Collections.Generic.List<MimePart>();
            try
            {
                // Each form key becomes a text part before any file part, so fields precede files
                // in the body.
                foreach (string key in form.AllKeys)
                {
                    StringMimePart part = new StringMimePart();
                    part.Headers["Content-Disposition"] = "form-data; name=\"" + key + "\"";
                    part.StringData = form[key];
                    parts.Add(part);
                }
                int index = 0;

                foreach (UploadFile file in files)
                {
                    StreamMimePart part = new StreamMimePart();
                    // Files without a field name are named file0, file1 and so on; the counter
                    // only advances for unnamed files, and the name is written back onto the
                    // UploadFile.
                    if (string.IsNullOrEmpty(file.FieldName))
                        file.FieldName = "file" + (index++);
                    part.Headers["Content-Disposition"] = "form-data; name=\"" + file.FieldName + "\"; filename=\"" + file.FileName + "\"";
                    part.Headers["Content-Type"] = file.ContentType;
                    part.SetStream(file.Data);
                    parts.Add(part);
                }

                // The boundary is the current tick count in hex after ten dashes, giving a value
                // that changes from one request to the next.
                string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
                req.ContentType = "multipart/form-data; boundary=" + boundary;
                req.Method = "POST";

                long length = 0;
                byte[] boundaryBytes = System.Text.Encoding.UTF8.GetBytes("--" + boundary + "--\r\n");
                foreach (MimePart part in parts)
                {
                    // GenerateHeaderFooterData builds each part's header bytes and returns that
                    // part's byte length; their sum plus the closing boundary becomes
                    // ContentLength.
                    length += part.GenerateHeaderFooterData(boundary);
                }

                // HttpWebRequest checks the bytes written against ContentLength, so everything
                // written below must add up to exactly this total.
                req.ContentLength = length + boundaryBytes.Length;

                int bytesRead = 0;
                byte[] buffer = new byte[8192];
                byte[] crlfBytes = System.Text.Encoding.UTF8.GetBytes("\r\n");
                using (Stream requestStream = req.GetRequestStream())
                {
                    //统计上传字节
                    long totalUploadLength = 0;
                    foreach (MimePart part in parts)
                    {
                        requestStream.Write(part.Header, 0, part.Header.Length);
                        while ((bytesRead = part.Data.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            requestStream.Write(buffer, 0, bytesRead);

                            //报告进度
                            totalUploadLength += bytesRead;
                            if (worker != null && worker.WorkerReportsProgress)
                            {
                                // The percent is taken against the whole ContentLength; for
                                // example 5 MB sent of a 10 MB body reports 50.
                                long progressPercent = totalUploadLength * 100 / req.ContentLength;
                                worker.ReportProgress((int)progressPercent,string.Format(SR.GetResource("正在上传文件...({0}%)"), progressPercent));
                            }
                        }
                        // Each part's stream is read to its end and disposed before the CRLF that
                        // ends that part.
                        part.Data.Dispose();
                        requestStream.Write(crlfBytes, 0, crlfBytes.Length);
                        totalUploadLength += crlfBytes.Length;
                    }
                    // The closing "--boundary--" line ends the multipart body and is the last
                    // write before the response is requested.
                    requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);
                    totalUploadLength += boundaryBytes.Length;
                }
                return (HttpWebResponse)req.GetResponse();
            }
            catch (Exception ex)
            {
                // On any failure every part stream is disposed before the exception is thrown
                // again to the caller.
                foreach (MimePart part in parts)
                {
                    if (part.Data != null)
                        part.Data.Dispose();
                }
                throw ex;
            }
        }
    }
}
