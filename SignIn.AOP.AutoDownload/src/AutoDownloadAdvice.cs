/*
 * Intercepts calls to methods marked with AutoDownloadAttribute and, when the local call returns
 * nothing or the attribute sets MustTodo, fetches the data from a remote method with the same
 * signature and stores it through the target object. DoPreProcess finds and caches whether the
 * method carries the attribute and returns that flag. DoPostProcess only acts when customData is
 * true. It resolves and invokes the remote method, optionally clears old local data, merges
 * locally modified join records, saves the result, then pages through a "Big" variant while
 * batches come back full. Reflection lookups live in static caches shared by all instances and are
 * filled under one lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity.InterceptionExtension;
using SignIn.AOP.Core;
using SignIn.AOP.Core.UnityExtensions;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;
using SignIn.Framework;
using static SignIn.Framework.ApplicationFramework;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.DataSynchronizer.JoinMoidifiedResultCombiners;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using System.Threading;

namespace SignIn.AOP.AutoDownload
{
    public class AutoDownloadAdvice : IPreProcessAdvice, IPostProcessAdvice
    {
        /// <summary>
        /// Holds an entry even for methods without the attribute, so each method key is inspected
        /// by reflection at most once.
        /// </summary>
        private static readonly IDictionary<string, AttributeTag> AutoDownMethodInfoCache = new ConcurrentDictionary<string, AttributeTag>();
        /// <summary>
        /// Holds an entry per target type even when none of its methods were found, so
        /// ContainsSaveMethod returns true for any type after its first call.
        /// </summary>
        private static readonly IDictionary<Type, AutoSaveMethodInfo> AutoSaveMethodInfoCache = new ConcurrentDictionary<Type, AutoSaveMethodInfo>();
        /// <summary>
        /// Guards the fill of both caches.
        /// </summary>
        private static readonly object LockHelper = new object();
        /// <summary>
        /// Set anew in each DoPreProcess and quoted by every log line of the download, lock and
        /// save steps, so those lines can be tied together.
        /// </summary>
        private Guid _logId;

        public object DoPreProcess(IMethodInvocation input)
        {
            _logId = Guid.NewGuid();
            var key = input.GetMethodKey();
            // Checked once outside the lock so cache hits skip locking, and again inside because
            // another thread may have filled the key meanwhile.
            if (!AutoDownMethodInfoCache.ContainsKey(key))
            {
                lock (LockHelper)
                {
                    if (!AutoDownMethodInfoCache.ContainsKey(key))
                    {
                        // With inherit true, an attribute on an overridden base method counts as
                        // well; only the first attribute found is kept.
                        var attrs = input.MethodBase.GetCustomAttributes(typeof(AutoDownloadAttribute), true);
                        if (attrs.Length > 0)
                        {
                            var att = attrs[0] as AutoDownloadAttribute;
                            AutoDownMethodInfoCache[key] = new AttributeTag(att);   //存储为不是null的attribute
                        }
                        else
                        {
                            AutoDownMethodInfoCache[key] = new AttributeTag(null);//存储为null
                        }
                    }
                }
            }
            return AutoDownMethodInfoCache[key].HasAttribute;
        }

        public void DoPostProcess(IMethodInvocation input, ref IMethodReturn methodReturn, object customData)
        {
            // A null, non-bool or false customData leaves methodReturn exactly as the local call
            // produced it.
            if (customData != null && customData is bool && (bool)customData)
            {
                var key = input.GetMethodKey();
                if (AutoDownMethodInfoCache.ContainsKey(key) && AutoDownMethodInfoCache[key].Attribute != null)
                {
                    var adAttr = AutoDownMethodInfoCache[key].Attribute as AutoDownloadAttribute;
                    if (adAttr != null)
                    {
                        // A call that threw is never empty, and neither is a non-null value that
                        // is not enumerable, so in those cases a download only happens when
                        // MustTodo is set.
                        var resultEmpty = (methodReturn.Exception == null) && (methodReturn.ReturnValue == null || (methodReturn.ReturnValue is IEnumerable && ((IEnumerable)methodReturn.ReturnValue).GetCount() <= 0));
                        if (resultEmpty || adAttr.MustTodo)   //自动下载的条件
                        {
                            var targetInterfaceType = adAttr.TargetInterfaceType;
                            var targetMethod = adAttr.TargetMethod;
                            // Example: an attribute without a method name on GetUsers makes the
                            // download call GetUsers on the remote interface.
                            if (string.IsNullOrEmpty(targetMethod)) targetMethod = input.MethodBase.Name;    //如果下载时调用的方法名与要下载的方法名相同，则不需要在特性中指定
                            try
                            {
                                //找到对应的下载方法
                                var argumentTypes = new List<Type>();
                                var isOutList = new List<int>();
                                // Parameter types are gathered in order so the remote overload
                                // must have the identical signature; out-parameter indexes are
                                // kept so their remote values can be returned to the caller.
                                for (int i = 0; i < input.Arguments.Count; i++)
                                {
                                    var p = input.Arguments.GetParameterInfo(i);
                                    argumentTypes.Add(p.ParameterType);
                                    if (p.IsOut)
                                    {
                                        isOutList.Add(i);
                                    }
                                }

                                var targetMethodInfo = targetInterfaceType.GetTargetMethodInfo(targetMethod, argumentTypes.ToArray());
                                // If no remote method is found, the signatures do not match or no
                                // service is registered, methodReturn is left unchanged and
                                // nothing is reported.
                                if (targetMethodInfo != null && input.MethodBase is MethodInfo)
                                {
                                    var inputMethodInfo = (MethodInfo)input.MethodBase;
                                    if (inputMethodInfo.IsMatch(targetMethodInfo, true)) //匹配方法返回类型
                                    {
                                        var serviceInterface = RemoteVisitors.GetService(targetInterfaceType);   //找到目标方法对应的远程接口（本地客户端与远程服务是一一对应的）
                                        if (serviceInterface != null)
                                        {
                                            // MethodInfo.Invoke writes out and ref values back
                                            // into this array, which is why the same array is
                                            // later handed to CreateMethodReturn as the outputs.
                                            var args = new object[input.Arguments.Count];
                                            input.Arguments.CopyTo(args, 0);
                                            var result = DoDownload(targetMethodInfo, serviceInterface, args);//with log
                                            // Clearing runs only after the download returned; if
                                            // the remote call throws, the catch below is reached
                                            // and old data stays in place.
                                            if (adAttr.DownloadSuccessedDoClearOldData)
                                            {
                                                DoClearOld(input);
                                            }
                                            // DoSaveDownloadResult catches and logs its own
                                            // exceptions, so a failed save still lets the
                                            // downloaded result replace the return value.
                                            DoSaveDownloadResult(input, result, adAttr.DownloadSuccessedDoClearOldData); //with log
                                            // Extra pages are appended to the result list in
                                            // place, so the caller receives the combined list.
                                            BigDataHandler(input, ref result, inputMethodInfo, targetInterfaceType, targetMethod, serviceInterface, argumentTypes.ToArray(), args);                       //大数据处理, 结果的引用在这里传递
                                            if (isOutList.Count > 0)
                                            {
                                                methodReturn = input.CreateMethodReturn(result, args);
                                            }
                                            else
                                            {
                                                methodReturn = input.CreateMethodReturn(result);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure here, from reflection, the remote call, clearing or
                                // paging, replaces the return with that exception even when the
                                // local call had succeeded.
                                methodReturn = input.CreateExceptionMethodReturn(ex);                               
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paging starts only when the first batch holds at least Builtin.DefaultMaxDownloadSize
        /// items. It then calls "Big" plus the method name with an extra trailing int page,
        /// starting at 2, saving each page and appending it to the first list. Example with a limit
        /// of 1000: the first call returns 1000, page 2 returns 1000 and page 3 returns 300, so the
        /// result ends with 2300 items and the loop stops after page 3.
        /// </summary>
        private void BigDataHandler(IMethodInvocation input, ref object result, MethodInfo inputMethodInfo, Type targetInterfaceType, string targetMethodName, object remoteInterface, Type[] argTypes, object[] args)
        {
            // GetCount gives -1 for results that are neither lists nor entities, so such results
            // never page.
            if (GetCount(result) >= Builtin.DefaultMaxDownloadSize)
            {
                var resultList = (IList)result;

                SystemHelper.ClearMemory();

                var listArgTypes = new List<Type>(argTypes);
                listArgTypes.Add(typeof(int)); //Big方法都需要在最后传入page参数
                var targetMethodInfo = targetInterfaceType.GetTargetMethodInfo("Big" + targetMethodName, listArgTypes.ToArray());
                // Without a matching Big method the first batch is returned as it is.
                if (targetMethodInfo != null && inputMethodInfo.IsMatchReturnType(targetMethodInfo))
                {
                    var page = 1;//默认服务器的page是2，本地就从1开始
                    while (true)
                    {
                        page++;

                        var argsNew = new List<object>(args);
                        argsNew.Add(page);
                        var pageResult = DoDownload(targetMethodInfo, remoteInterface, argsNew.ToArray());//with log

                        // Pages are always saved with add-or-update, never SaveAll, so they extend
                        // rather than replace what the first batch saved.
                        DoSaveDownloadResult(input, pageResult, false); //with log

                        var pageResultList = pageResult as IList;
                        // A null or non-list page counts as 0 and ends the loop.
                        var count = pageResultList != null ? GetCount(pageResultList) : 0;
                        if (count > 0)
                        {
                            foreach (var item in pageResultList)
                            {
                                resultList.Add(item);
                            }
                        }
                        // A full page may mean more data follows, so the loop asks for the next
                        // page.
                        if (count < Builtin.DefaultMaxDownloadSize)
                        {
                            break;
                        }
                        else
                        {
                            SystemHelper.ClearMemory();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Invokes the remote method by reflection and logs its start and its end, with elapsed
        /// milliseconds and either the item count or the exception. Exceptions are rethrown to the
        /// caller; those thrown inside the remote method arrive wrapped in
        /// TargetInvocationException, as usual for MethodInfo.Invoke.
        /// </summary>
        private object DoDownload(MethodInfo targetMethodInfo, object remoteInterface, object[] args)
        {
            object result = null;
            Exception e = null;

            Logger.Track(string.Format(SR.GetResource("编号为[{0}]的[下载]操作，于[{1}]开始执行，\r\n    目标[{2}]的方法[{3}]"), _logId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), remoteInterface, targetMethodInfo.Name));

            var sw = Stopwatch.StartNew();
            try
            {
                result = targetMethodInfo.Invoke(remoteInterface, args);
                sw.Stop();
                return result;
            }
            catch (Exception ex)
            {
                sw.Stop();
                e = ex;
                throw;
            }
            finally
            {
                Logger.Track(string.Format(SR.GetResource("编号为[{0}]的[下载]操作，于[{1}]完成执行，耗时[{2}]毫秒，\r\n    目标[{3}]的方法[{4}]，执行结果：[{5}]"),
                    _logId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), sw.ElapsedMilliseconds, remoteInterface,
                    targetMethodInfo.Name, e == null ? SR.GetResource("成功") + GetCount(result) : SR.GetResource("异常-->") + e));
            }
        }

        /// <summary>
        /// Calls the target's parameterless Clear method when the target type has one; otherwise it
        /// does nothing.
        /// </summary>
        private void DoClearOld(IMethodInvocation input)
        {
            if (input != null)
            {
                var targetType = input.Target.GetType();
                if (ContainsSaveMethod(targetType) && AutoSaveMethodInfoCache[targetType].HasClearMethod())
                {
                    AutoSaveMethodInfoCache[targetType].ClearInfo.Invoke(input.Target, null);
                }
            }
        }

        /// <summary>
        /// Returns 0 for null, 1 for a single entity, the count for a list and -1 for anything
        /// else.
        /// </summary>
        private int GetCount(object result)
        {
            if (result == null) return 0;
            if (result is EntityObjectBase) return 1;
            if (result is IList) return ((IList)result).Count;
            return -1;
        }

        /// <summary>
        /// Exceptions from merging or saving are caught and logged only, never rethrown, so callers
        /// continue after a failed save.
        /// </summary>
        protected virtual void DoSaveDownloadResult(IMethodInvocation input, object result, bool saveAll = false)
        {
            Exception e = null;

            var sw = Stopwatch.StartNew();
            try
            {
                Logger.Track(string.Format(SR.GetResource("编号为[{0}]的[下载保存]，于[{1}]开始执行[合并数据]操作"), _logId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                // Merging comes first so that the rows being saved already carry the local edits.
                TryCombineLocalModifiedJoins(input, result);        //合并本地已经修改的签到记录，作为下载的结果

                Logger.Track(string.Format(SR.GetResource("编号为[{0}]的[下载保存]，于[{1}]开始执行保存操作"), _logId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                // saveAll is true only for the first batch when old data was cleared; pages always
                // take the add-or-update path.
                if (saveAll)
                {
                    SaveAllToLocalDb(result, input);      //保存结果集到本地数据源
                }
                else
                {
                    AddOrUpdateToLocalDb(result, input);      //保存结果集到本地数据源
                }
                sw.Stop();
            }
            catch (Exception ex)
            {
                sw.Stop();
                e = ex;
            }
            finally
            {
                Logger.Track(string.Format(SR.GetResource("编号为[{0}]的[下载保存]，于[{1}]完成保存操作，耗时[{2}]毫秒，执行结果：[{3}]"),
                    _logId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), sw.ElapsedMilliseconds,
                     e == null ? SR.GetResource("成功") : SR.GetResource("异常-->") + e));
            }
        }

        /// <summary>
        /// A single entity is saved only when its exact runtime type equals AddOrUpdate's first
        /// parameter type, so a subclass instance is not saved. A list goes to AddOrUpdateBatch
        /// when its element type derives from EntityObjectBase.
        /// </summary>
        protected void AddOrUpdateToLocalDb(object result, IMethodInvocation input)
        {
            if (result != null && input != null && input.Target != null)
            {
                var targetType = input.Target.GetType();
                if (ContainsSaveMethod(targetType))
                {
                    if (AutoSaveMethodInfoCache[targetType].HasSaveMethod())
                    {
                        if (result is EntityObjectBase && AutoSaveMethodInfoCache[targetType].ParameterType == result.GetType())
                        {
                            AutoSaveMethodInfoCache[targetType].AddOrUpdateInfo.Invoke(input.Target, new[] { result });
                            return;
                        }
                        else if (result is IList)
                        {
                            // The element type is read from the list type's first generic
                            // argument.
                            var listType = result.GetType().GetGenericArguments()[0];
                            if (listType != null && typeof(EntityObjectBase).IsAssignableFrom(listType))
                            {
                                AutoSaveMethodInfoCache[targetType].AddOrUpdateBatchInfo.Invoke(input.Target, new[] { result });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only list results are handled, and the whole list is passed in one SaveAll call.
        /// </summary>
        protected void SaveAllToLocalDb(object result, IMethodInvocation input)
        {
            if (result != null && input != null && input.Target != null && result is IList)
            {
                var targetType = input.Target.GetType();
                if (ContainsSaveMethod(targetType))
                {
                    if (AutoSaveMethodInfoCache[targetType].HasSaveAllMethod())
                    {
                        var listType = result.GetType().GetGenericArguments()[0];
                        if (listType != null && typeof(EntityObjectBase).IsAssignableFrom(listType))
                        {
                            AutoSaveMethodInfoCache[targetType].SaveAllInfo.Invoke(input.Target, new[] { result });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the target's public methods named AddOrUpdate, AddOrUpdateBatch, SaveAll and
        /// Clear, and records the first parameter type of AddOrUpdate. Any of them may be null.
        /// Type.GetMethod by name alone throws AmbiguousMatchException when a name is overloaded.
        /// </summary>
        protected bool ContainsSaveMethod(Type targetType)
        {
            if (!AutoSaveMethodInfoCache.ContainsKey(targetType))
            {
                lock (LockHelper)
                {
                    if (!AutoSaveMethodInfoCache.ContainsKey(targetType))
                    {
                        var addOrUpdateInfo = targetType.GetMethod("AddOrUpdate"); //add or update
                        Type parameterType = null;
                        if (addOrUpdateInfo != null)
                        {
                            var ps = addOrUpdateInfo.GetParameters();
                            if (ps.Length > 0)
                            {
                                parameterType = ps[0].ParameterType;
                            }
                        }

                        var addOrUpdateBatchInfo = targetType.GetMethod("AddOrUpdateBatch");  //add or update many
                        var saveAllInfo = targetType.GetMethod("SaveAll"); //save all
                        var clearInfo = targetType.GetMethod("Clear");
                        // Add is used rather than the indexer; the re-check inside the lock lets
                        // only one thread reach it per type.
                        AutoSaveMethodInfoCache.Add(targetType, new AutoSaveMethodInfo() { AddOrUpdateInfo = addOrUpdateInfo, AddOrUpdateBatchInfo = addOrUpdateBatchInfo, SaveAllInfo = saveAllInfo, ClearInfo = clearInfo, ParameterType = parameterType });
                    }
                }
            }
            return AutoSaveMethodInfoCache.ContainsKey(targetType);
        }

        /// <summary>
        /// Reflection handles for one target type's persistence methods; each may be null, so
        /// callers test through the Has methods first.
        /// </summary>
        internal class AutoSaveMethodInfo
        {
            internal MethodInfo AddOrUpdateInfo { get; set; }
            internal MethodInfo AddOrUpdateBatchInfo { get; set; }
            internal MethodInfo SaveAllInfo { get; set; }
            internal MethodInfo ClearInfo { get; set; }
            internal Type ParameterType { get; set; }

            internal bool HasSaveMethod()
            {
                // True when either save method exists, even if the one a given result needs is
                // missing.
                return AddOrUpdateInfo != null || AddOrUpdateBatchInfo != null;
            }

            internal bool HasSaveAllMethod()
            {
                return SaveAllInfo != null;
            }

            internal bool HasClearMethod()
            {
                return ClearInfo != null;
            }
        }

        #region 合并本地已经修改的数据：下载Join的信息应该和本地最新修改的Join数据进行合并，以本地上传日志为准
        /// <summary>
        /// 合并可能被修改的Join数据
        /// </summary>
        /// <param name="input"></param>
        /// <param name="result"></param>
        private void TryCombineLocalModifiedJoins(IMethodInvocation input, object result)
        {
            if (result != null && input != null && input.Target != null)
            {
                var targetType = input.Target.GetType();
                if (ContainsSaveMethod(targetType))
                {
                    if (AutoSaveMethodInfoCache[targetType].HasSaveMethod())
                    {
                        // As when saving, a single join must have exactly AddOrUpdate's parameter
                        // type.
                        if (result is CLEventUserJoin && AutoSaveMethodInfoCache[targetType].ParameterType == result.GetType())
                        {
                            var eventJoin = (CLEventUserJoin)result;
                            // The flag is set on every downloaded join before merging, including
                            // joins with no local modification.
                            eventJoin.NotRecordToModifyLog = true;
                            CombineLocalModifiedLogs(new List<CLEventUserJoin>() { eventJoin });
                            return;
                        }
                        else if (result is IList)
                        {

                            var listType = result.GetType().GetGenericArguments()[0];
                            if (listType != null && typeof(CLEventUserJoin).IsAssignableFrom(listType))
                            {
                                var eventJoins = new List<CLEventUserJoin>();
                                foreach (var item in (IList)result)
                                {
                                    // Each item is cast directly; the element type was checked
                                    // just above.
                                    var i = (CLEventUserJoin)item;
                                    i.NotRecordToModifyLog = true;
                                    eventJoins.Add(i);
                                }
                                CombineLocalModifiedLogs(eventJoins);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 合并签到实体的本地修改内容。
        /// </summary>
        /// <param name="newJoins">合并到此对象</param>
        private void CombineLocalModifiedLogs(IList<CLEventUserJoin> newJoins)
        {
            // Joins are locked by uuid during the merge. If locking fails after its retries, the
            // exception thrown here is caught by DoSaveDownloadResult, so the batch is then not
            // saved.
            if (newJoins != null && newJoins.Any())
            {
                var uids = newJoins.Select(t => t.uuid).ToList();

                string failedMessage;

                if (!TryLockDownloadJoins(uids, out failedMessage))
                {
                    throw new SignInBaseException(SR.GetResource("下载数据时锁定最新数据失败，信息：") + failedMessage, null);
                }

                try
                {
                    // When no scope is returned nothing is merged, but the lock is still released
                    // in the finally block.
                    var joinModifyLogScope = NeedUploadJoinModifyLogScopeFactory.GetCurrentEventNewScope(SR.GetResource("下载最新数据合并"));
                    if (joinModifyLogScope != null)
                    {
                        using (joinModifyLogScope)
                        {
                            //下载数据之前，已经缓存的Join修改日志
                            if (joinModifyLogScope.NeedUploadJoinModifyLogs != null && joinModifyLogScope.NeedUploadJoinModifyLogs.Any())
                            {
                                // The cached modification logs are passed together with newJoins
                                // to the combiner, which merges them into these downloaded
                                // objects.
                                var combiner = CombinerFactory.GetCurrentEventCombiner(JoinModifyLogDataFormat.ClrJson);
                                combiner.CombineToJoins(joinModifyLogScope.NeedUploadJoinModifyLogs, newJoins);
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even when merging throws, so the uuids never stay locked.
                    ReleaseDownloadJoinsLock(uids);
                }
            }
        }

        /// <summary>
        /// 尝试对指定uid的Join数据加锁
        /// </summary>
        /// <param name="uids"></param>
        /// <param name="failedMessage"></param>
        /// <returns></returns>
        bool TryLockDownloadJoins(IList<string> uids, out string failedMessage)
        {
            // Tries at most five times, sleeping one second between attempts, so it waits about
            // four seconds before giving up. It returns as soon as a lock succeeds, and
            // failedMessage keeps the reason from the last attempt.
            failedMessage = "";
            var locked = false;
            var i = 0;
            var uidsPlain = "";
            // The uuid list is joined only when tracking is on; otherwise the log shows an empty
            // list.
            if (Logger.TrackingOn)
            {
                uidsPlain = string.Join(",", uids.ToArray());
            }
            while (!locked)
            {
                i++;
                Logger.Track(string.Format(SR.GetResource("编号为[{0}]的[下载保存]，于[{1}]开始尝试第[{2}]次[锁定数据]操作，尝试锁定来宾Id：[{3}]"),
                    _logId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), i, uidsPlain));

                locked = ResourceLocker.TryLock("Join", uids, SR.GetResource("下载最新数据合并"), out failedMessage);
                Logger.Track(locked ? SR.GetResource("锁定成功") : ("锁定失败，失败原因：" + failedMessage));

                if (locked)
                {
                    return true;
                }

                if (i >= 5)
                {
                    return false;
                }
                Thread.Sleep(1000);
            }
            return locked;
        }
        /// <summary>
        /// 释放指定uid的Join数据锁
        /// </summary>
        /// <param name="uids"></param>
        void ReleaseDownloadJoinsLock(IList<string> uids)
        {
            // Releases the same "Join" resource and uuid list used when locking.
            ResourceLocker.Release("Join", uids);
        }

        #endregion
    }
}
