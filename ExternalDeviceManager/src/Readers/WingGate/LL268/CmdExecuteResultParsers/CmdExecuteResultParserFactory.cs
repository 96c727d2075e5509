/*
 * On first use of the class, the static constructor scans the executing assembly's exported types.
 * It creates one instance of each public, non-abstract AbstractCmdExecuteResultParser subclass and
 * indexes it under every code in its SupportCmds. GetCmdExecuteResultParser looks a command up and
 * returns the first parser registered for it. When no parser is registered, it returns a new
 * NotSupportCmdResultParser instead, so callers never receive null. Both paths lock on the shared
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ExternalDeviceManager.Core;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers
{
    /// <summary>
    /// 指令结果解析工厂
    /// </summary>
    public class CmdExecuteResultParserFactory
    {
        /// <summary>
        /// Maps a command code to parsers in registration order. When several parsers claim one
        /// code, all are kept, but lookups only return the first.
        /// </summary>
        private static readonly IDictionary<ushort, List<AbstractCmdExecuteResultParser>> CmdExecuteResultParsers;
        static CmdExecuteResultParserFactory()
        {
            CmdExecuteResultParsers = new Dictionary<ushort, List<AbstractCmdExecuteResultParser>>();
            lock (CmdExecuteResultParsers)
            {
                Type[] ts = Assembly.GetExecutingAssembly().GetExportedTypes();
                var abseparsertype = typeof(AbstractCmdExecuteResultParser);
                foreach (Type type in ts)
                {
                    // IsPublic is false for nested types, so only top-level public parser classes
                    // are loaded.
                    if (type.IsPublic && !type.IsAbstract && abseparsertype.IsAssignableFrom(type))
                    {
                        try
                        {
                            // CreateInstance needs a public parameterless constructor. A type
                            // without one throws, is caught below and is logged, and the remaining
                            // types still load.
                            var parser = Activator.CreateInstance(type) as AbstractCmdExecuteResultParser;
                            if (parser != null)
                            {
                                foreach (ushort cmd in parser.SupportCmds)
                                {
                                    if (!CmdExecuteResultParsers.ContainsKey(cmd))
                                    {
                                        CmdExecuteResultParsers.Add(cmd, new List<AbstractCmdExecuteResultParser>());
                                    }
                                    CmdExecuteResultParsers[cmd].Add(parser);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex);
                            Logger.WriteLog(SR.GetResource("加载LL268返回结果解析器失败"), ex);
                        }
                    }
                }
            }
        }

        public static AbstractCmdExecuteResultParser GetCmdExecuteResultParser(ushort cmd)
        {
            lock (CmdExecuteResultParsers)
            {
                AbstractCmdExecuteResultParser result = null;
                if (CmdExecuteResultParsers.ContainsKey(cmd))
                {
                    result = CmdExecuteResultParsers[cmd].FirstOrDefault();
                }

                if (result == null)
                {
                    // A fresh instance is made on every miss. Its TryParse returns true with a
                    // null result, so callers must handle a null ParseResult.
                    result = new NotSupportCmdResultParser();
                }
                return result;
            }
        }
    }
}
