/*
 * Routes notifications to plugin handlers loaded from DLL files rather than handlers registered at
 * run time. ExtendDispatcher supports only Notify, which passes the key's text and the arguments
 * to ExtendDispatcherManager.Default; every other member throws NotSupportedException. The manager
 * is built once by scanning the plugins directory. It instantiates each concrete
 * IExtendEventHandler type marked with ExtendEventHandlerSourceKeyAttribute and files the instance
 * under each key name the type declares. HandleEvent then calls the handlers filed under the given
 * name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;

namespace SignIn.Framework.EventDispatch
{
    /// <summary>
    /// 扩展事件转发器
    /// </summary>
    public class ExtendDispatcher:IDispatcher
    {
        /// <summary>
        /// Handlers come only from plugin assemblies, so registration through this dispatcher is
        /// refused.
        /// </summary>
        public void RegistHandler(object key, EventHandler handler)
        {
            throw new NotSupportedException();
        }

        public void RegistHandler<T>(object key, EventHandler<T> handler) where T : System.EventArgs
        {
            throw new NotSupportedException();
        }

        public void UnRegistHandler(object key, EventHandler handler)
        {
            throw new NotSupportedException();
        }

        public void UnRegistHandler<T>(object key, EventHandler<T> handler) where T : System.EventArgs
        {
            throw new NotSupportedException();
        }

        public void Notify<T>(object key, T args) where T : System.EventArgs
        {
            // Handlers run on the caller's thread before this returns. The key is matched by its
            // ToString text, so the string key "CheckUserAction" reaches plugins that declare that
            // name.
            ExtendDispatcherManager.Default.HandleEvent(key.ToString(), args);
        }

        public void NotifySyn<T>(object key, T args) where T : System.EventArgs
        {
            throw new NotSupportedException();
        }
    }


    public class ExtendDispatcherManager
    {
        private readonly Type _eventHandlerInterfaceType;
        /// <summary>
        /// Maps key names to handler instances. It is filled only in the constructor and only read
        /// afterwards, and the default comparer makes key names case-sensitive.
        /// </summary>
        private readonly IDictionary<string, IList<IExtendEventHandler>> _eventHandlers = new Dictionary<string, IList<IExtendEventHandler>>();

        private ExtendDispatcherManager()
        {
            _eventHandlerInterfaceType = typeof(IExtendEventHandler);
            LoadAllHandler();
        }

        private void LoadAllHandler()
        {
            // Only the top level of the plugins directory is searched, and a missing directory
            // leaves the manager with no handlers.
            var dictionaryInfo = new DirectoryInfo(ApplicationFramework.PluginsRootDirectoryName);
            if (dictionaryInfo.Exists)
            {
                var files = dictionaryInfo.GetFiles("*.dll", SearchOption.TopDirectoryOnly);
                foreach (var file in files)
                {
                    // The try covers a whole file, so a failure while loading it, listing its
                    // types or creating an instance stops work on that file and moves on to the
                    // next.
                    try
                    {
                        var assembly = System.Reflection.Assembly.LoadFile(file.FullName);
                        if(assembly!=null)
                        {
                            foreach (var type in assembly.GetTypes())
                            {
                                // Abstract classes and interfaces are skipped because they cannot
                                // be instantiated.
                                if(!type.IsAbstract && _eventHandlerInterfaceType.IsAssignableFrom(type))
                                {
                                    var eventKeyNames = GetEventKeyNames(type);
                                   if(eventKeyNames.Any())
                                   {
                                       // Activator.CreateInstance needs a public parameterless
                                       // constructor. One instance is created per type and shared
                                       // by all of its key names, so the same object may receive
                                       // events for several keys.
                                       var eventHandler = Activator.CreateInstance(type) as IExtendEventHandler;
                                       if(eventHandler!=null)
                                       {
                                              foreach (var keyName in eventKeyNames)
                                              {
                                                  if(!_eventHandlers.ContainsKey(keyName))
                                                  {
                                                      _eventHandlers.Add(keyName,new List<IExtendEventHandler>());
                                                  }
                                                  // A type that lists a name twice is added twice and
                                                  // handles that event twice.
                                                  _eventHandlers[keyName].Add(eventHandler);
                                              }
                                       }
                                   }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }
            }

        }

       private IList<string> GetEventKeyNames(Type type)
        {
            // Inherit is false, so attributes declared only on a base class are not counted, and
            // empty names are dropped below.
            var eventNameAttributes = type.GetCustomAttributes(typeof (ExtendEventHandlerSourceKeyAttribute), false) as
                                      ExtendEventHandlerSourceKeyAttribute[];
            if(eventNameAttributes.Length >0)
            {
                return eventNameAttributes.Where(t=>!string.IsNullOrEmpty(t.EventKeyName)).Select(t=>t.EventKeyName).ToList();
            }
            return new List<string>();
        }


        /// <summary>
        /// 获取扩展处理程序所在目录完整路径
        /// </summary>
        /// <returns></returns>
       private string GetExtendHandlerBasePath()
       {
          return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");
       }

        /// <summary>
        /// 事件处理
        /// </summary>
        /// <param name="keyName">事件键名</param>
        /// <param name="e">传递给事件处理程序的参数</param>
        public void HandleEvent(string keyName,System.EventArgs e)
        {
            // An unknown key does nothing. Handlers run in load order, and an exception from one
            // skips the remaining ones and propagates to the caller.
            if(_eventHandlers.ContainsKey(keyName))
            {
                foreach (var eventHandler in _eventHandlers[keyName])
                {
                    eventHandler.DoHandler(e);
                }
            }
        }

        /// <summary>
        /// As a static field, this instance is created during type initialization, so the plugin
        /// scan runs once per application domain.
        /// </summary>
        public static readonly ExtendDispatcherManager Default = new ExtendDispatcherManager();
    }
}
