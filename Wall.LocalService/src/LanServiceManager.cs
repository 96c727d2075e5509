/*
 * Hosts a WCF service type in a WebServiceHost and lets callers start it, stop it and read its
 * state and first base address; the static WControlService instance does this for
 * WallControlService. Each host the manager builds gets an OpenServiceAuthorizationManager, which
 * admits every call and adds a cross-origin header to its response. The constructor only builds
 * the host, so StartLanService must run before requests are served. A host that has been closed or
 * has faulted is rebuilt on the next start, so stop followed by start works.
 */
using System;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace Wall.LocalService
{
    public class LanServiceManager
    {
        /// <summary>
        /// Shared instance built when the type is first used; its host exists but stays unopened
        /// until StartLanService is called.
        /// </summary>
        public static readonly LanServiceManager WControlService = new LanServiceManager(typeof(WallControlService));

        /// <summary>
        /// Not readonly because StartLanService swaps in a new host after the old one is closed or
        /// faulted.
        /// </summary>
        private ServiceHost _serviceHost;

        /// <summary>
        /// Kept so that StartLanService can build a replacement host of the same type.
        /// </summary>
        private readonly Type _serviceType;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="serviceType">wcf服务类型（需服务的实现类）</param>
        public LanServiceManager(Type serviceType)
        {
            _serviceType = serviceType;
            // No base address is passed here, so LanServiceBaseAddress returns an empty string
            // whenever the host ends up with none.
            _serviceHost = new WebServiceHost(serviceType);
            _serviceHost.Authorization.ServiceAuthorizationManager =  new OpenServiceAuthorizationManager();
        }

        /// <summary>
        /// 启动WControlService服务
        /// </summary>
        public void StartLanService()
        {
            // Makes repeated start calls no-ops while the host is opening or already open.
            if (_serviceHost.State == CommunicationState.Opening || _serviceHost.State == CommunicationState.Opened)
                return;

            // A closed or faulted WCF communication object cannot be opened again, so it is
            // aborted and replaced with a new host that gets the same authorization manager; a
            // host still in the Created state skips this and opens directly.
            if (_serviceHost.State == CommunicationState.Closed || _serviceHost.State == CommunicationState.Faulted)
            {
                _serviceHost.Abort();
                _serviceHost = new WebServiceHost(_serviceType);
                _serviceHost.Authorization.ServiceAuthorizationManager = new OpenServiceAuthorizationManager();
            }

            // Has no try/catch, so any exception from Open reaches the caller.
            _serviceHost.Open();
        }
        /// <summary>
        /// 停止WControlService服务
        /// </summary>
        public void StopLanService()
        {
            // Makes repeated stop calls no-ops once closing has begun.
            if (_serviceHost.State == CommunicationState.Closing || _serviceHost.State == CommunicationState.Closed)
                return;

            _serviceHost.Close();
        }

        /// <summary>
        /// 当前服务状态
        /// </summary>
        public CommunicationState LanServiceState
        {
            get { return _serviceHost.State; }
        }

        /// <summary>
        /// 当前服务地址
        /// </summary>
        public string LanServiceBaseAddress
        {
            get
            {
                // Only the first base address is reported, and an empty string stands for none.
                return _serviceHost.BaseAddresses.Count > 0 ?
                _serviceHost.BaseAddresses[0].AbsoluteUri : "";
            }
        }
    }

    /// <summary>
    /// 开启服务跨域授权
    /// </summary>
    public class OpenServiceAuthorizationManager : ServiceAuthorizationManager
    {
        /// <summary>
        /// Runs for each incoming operation.
        /// </summary>
        protected override bool CheckAccessCore(OperationContext operationContext)
        {
            // Attaching the header through the outgoing message properties puts it on the response
            // of the operation being authorized.
            var responseProperty = new System.ServiceModel.Channels.HttpResponseMessageProperty();
            responseProperty.Headers.Add("Access-Control-Allow-Origin", "*");
            //响应http头,Access-Control-Allow-Origin是html5中的新特性
            operationContext.OutgoingMessageProperties.Add(System.ServiceModel.Channels.HttpResponseMessageProperty.Name, responseProperty);

            // Returning true means no request is ever refused here.
            return true;
        }
    }
}
