/*
 * Keeps this machine's local settings, the paper count and the machine code, as JSON text in
 * SssConfigs/machineconfig.xml beside the application. The file is read once when Default is first
 * used; if it is missing or cannot be read, a new record with DefaultPagerNumber paper is created
 * and written out at once. Each setter changes the in-memory record and then rewrites the whole
 * file.
 */
using System.IO;
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Entity.SelfServiceMachine.XmlEntity;
using SignIn.SelfService.Core.Constants;

namespace SignIn.SelfService.Core.Business
{
    /// <summary>
    /// 当前机器的本地配置信息管理(存在于本地SssConfigs目录下的machineconfig.xml文件中)
    /// </summary>
    public class MachineInfoManager
    {
        public static readonly MachineInfoManager Default = new MachineInfoManager();
        private readonly MachineInfo _currentMachineInfo;

        public string MachineXmlPath { get; private set; }

        public int PagerNum
        {
            get { return _currentMachineInfo.PagerNum; }
        }

        public string MachineCode
        {
            get
            {
                if (_currentMachineInfo != null)
                {
                    return _currentMachineInfo.MachineCode;
                }
                return "";
            }
        }

        private MachineInfoManager()
        {
            // The folder is created if absent, so saving never fails for a missing directory.
            string savePath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,"SssConfigs");
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }
            MachineXmlPath = Path.Combine(savePath, "machineconfig.xml");
            // Null here means the file was absent, failed to parse (the error is logged), or held
            // JSON that deserialized to null.
            _currentMachineInfo = LoadFromConfig(MachineXmlPath);
            if (_currentMachineInfo == null)
            {
                _currentMachineInfo = new MachineInfo();
                _currentMachineInfo.PagerNum = DefaultConstants.DefaultPagerNumber;
                SaveToConfig();
            }
        }

        private MachineInfo LoadFromConfig(string path)
        {
            if (File.Exists(path))
            {
                try
                {
                    using (var sr = new StreamReader(path))
                    {
                        string json = sr.ReadToEnd();
                        // The file content is read as JSON despite its .xml extension.
                        return JsonConvert.DeserializeObject<MachineInfo>(json);
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.Error(ex);
                }
            }
            return null;
        }

        private void SaveToConfig()
        {
            var json = JsonConvert.SerializeObject(_currentMachineInfo);
            // false overwrites the file instead of appending, so it always holds exactly one
            // serialized record.
            using (var sw = new StreamWriter(MachineXmlPath, false))
            {
                sw.Write(json);
            }
        }

        /// <summary>
        /// 设置页数
        /// </summary>
        /// <param name="pagerNum"></param>
        public void SetPagerNum(int pagerNum)
        {
            _currentMachineInfo.PagerNum = pagerNum;
            SaveToConfig();
        }

        /// <summary>
        /// 每次使用之后 纸张减少一张
        /// </summary>
        public void DecrementPagerNum()
        {
            // Nothing stops the count at zero: a call at 0 stores -1.
            _currentMachineInfo.PagerNum--;
            SaveToConfig();
        }

        /// <summary>
        /// 设置本机编号
        /// </summary>
        /// <param name="machineCode"></param>
        public void SetMachineCode(string machineCode)
        {
            _currentMachineInfo.MachineCode = machineCode;
            SaveToConfig();
        }

        /// <summary>
        /// 生成一个新的本机编号
        /// </summary>
        public string CreateNewMachineCode()
        {
            // Only generates a GUID string; it is stored only if the caller passes it to
            // SetMachineCode.
            return System.Guid.NewGuid().ToString();
        }
    }
}
