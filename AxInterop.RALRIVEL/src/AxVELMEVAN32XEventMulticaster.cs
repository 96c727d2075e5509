/*
 * Receives callbacks through the RALRIVEL.IFSYACS32XEvents interface and forwards each one to the
 * AxVELMEVAN32X instance given at construction. Every callback wraps its parameters in an
 * event-arguments object and passes it, with the parent as sender, to the parent's matching
 * RaiseOnOn method. The only state is that parent reference, so a null parent makes every callback
 * throw a NullReferenceException.
 */
namespace AxRALRIVEL {
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM callers see only
    /// the implemented events interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxVELMEVAN32XEventMulticaster : RALRIVEL.IFSYACS32XEvents {
        
        /// <summary>
        /// Assigned once in the constructor and never reassigned here.
        /// </summary>
        private AxVELMEVAN32X parent;
        
        public AxVELMEVAN32XEventMulticaster(AxVELMEVAN32X parent) {
            this.parent = parent;
        }
        
        public virtual void OnClick() {
            // OnClick has no parameters, so a plain EventArgs carries no data.
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnClick(parent, e);
        }
        
        /// <summary>
        /// cSock and eventInfo are copied unchanged into the arguments object; the later callbacks
        /// follow the same pattern.
        /// </summary>
        public virtual void OnSYACSConnect(int cSock, byte eventInfo) {
            AxRALRIVEL.IFSYACS32XEvents_OnSYACSConnectEvent e = new AxRALRIVEL.IFSYACS32XEvents_OnSYACSConnectEvent(cSock, eventInfo);
            parent.RaiseOnOnSYACSConnect(parent, e);
        }
        
        public virtual void OnSYACSDisConnect(int cSock, byte eventInfo) {
            AxRALRIVEL.IFSYACS32XEvents_OnSYACSDisConnectEvent e = new AxRALRIVEL.IFSYACS32XEvents_OnSYACSDisConnectEvent(cSock, eventInfo);
            parent.RaiseOnOnSYACSDisConnect(parent, e);
        }
        
        public virtual void OnSYACSUpRecord(int cSock, byte eventInfo) {
            AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpRecordEvent e = new AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpRecordEvent(cSock, eventInfo);
            parent.RaiseOnOnSYACSUpRecord(parent, e);
        }
        
        public virtual void OnSYACSUpCom(int cSock, byte eventInfo) {
            AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpComEvent e = new AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpComEvent(cSock, eventInfo);
            parent.RaiseOnOnSYACSUpCom(parent, e);
        }
        
        public virtual void OnSYACSOtherCMD(int cSock, byte eventInfo) {
            AxRALRIVEL.IFSYACS32XEvents_OnSYACSOtherCMDEvent e = new AxRALRIVEL.IFSYACS32XEvents_OnSYACSOtherCMDEvent(cSock, eventInfo);
            parent.RaiseOnOnSYACSOtherCMD(parent, e);
        }
        
        public virtual void OnSYACSUpSign(int cSock, byte eventInfo) {
            AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpSignEvent e = new AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpSignEvent(cSock, eventInfo);
            parent.RaiseOnOnSYACSUpSign(parent, e);
        }
        
        /// <summary>
        /// Each callback is virtual, so a subclass can override it to change or suppress
        /// forwarding.
        /// </summary>
        public virtual void OnSYACSWriteSec(int cSock, byte eventInfo) {
            AxRALRIVEL.IFSYACS32XEvents_OnSYACSWriteSecEvent e = new AxRALRIVEL.IFSYACS32XEvents_OnSYACSWriteSecEvent(cSock, eventInfo);
            parent.RaiseOnOnSYACSWriteSec(parent, e);
        }
    }
}
