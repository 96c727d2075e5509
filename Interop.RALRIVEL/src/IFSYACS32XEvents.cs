using System.Runtime.InteropServices;

namespace RALRIVEL
{
    // The event side of the control's type library, written from its users (the sink helper, the
    // coclass and AxRALRIVEL's multicaster). The control's own event ids are not known here.

    /// <summary>
    /// Events the access controller raises: a click, and for each controller socket its connect,
    /// disconnect, record, serial, other-command, sign and write-sector notices.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFSYACS32XEvents
    {
        void OnClick();
        void OnSYACSConnect(int cSock, byte eventInfo);
        void OnSYACSDisConnect(int cSock, byte eventInfo);
        void OnSYACSUpRecord(int cSock, byte eventInfo);
        void OnSYACSUpCom(int cSock, byte eventInfo);
        void OnSYACSOtherCMD(int cSock, byte eventInfo);
        void OnSYACSUpSign(int cSock, byte eventInfo);
        void OnSYACSWriteSec(int cSock, byte eventInfo);
    }

    public delegate void IFSYACS32XEvents_OnClickEventHandler();
    public delegate void IFSYACS32XEvents_OnSYACSConnectEventHandler(int cSock, byte eventInfo);
    public delegate void IFSYACS32XEvents_OnSYACSDisConnectEventHandler(int cSock, byte eventInfo);
    public delegate void IFSYACS32XEvents_OnSYACSUpRecordEventHandler(int cSock, byte eventInfo);
    public delegate void IFSYACS32XEvents_OnSYACSUpComEventHandler(int cSock, byte eventInfo);
    public delegate void IFSYACS32XEvents_OnSYACSOtherCMDEventHandler(int cSock, byte eventInfo);
    public delegate void IFSYACS32XEvents_OnSYACSUpSignEventHandler(int cSock, byte eventInfo);
    public delegate void IFSYACS32XEvents_OnSYACSWriteSecEventHandler(int cSock, byte eventInfo);

    /// <summary>
    /// The events of IFSYACS32XEvents as .NET events.
    /// </summary>
    public interface IFSYACS32XEvents_Event
    {
        event IFSYACS32XEvents_OnClickEventHandler OnClick;
        event IFSYACS32XEvents_OnSYACSConnectEventHandler OnSYACSConnect;
        event IFSYACS32XEvents_OnSYACSDisConnectEventHandler OnSYACSDisConnect;
        event IFSYACS32XEvents_OnSYACSUpRecordEventHandler OnSYACSUpRecord;
        event IFSYACS32XEvents_OnSYACSUpComEventHandler OnSYACSUpCom;
        event IFSYACS32XEvents_OnSYACSOtherCMDEventHandler OnSYACSOtherCMD;
        event IFSYACS32XEvents_OnSYACSUpSignEventHandler OnSYACSUpSign;
        event IFSYACS32XEvents_OnSYACSWriteSecEventHandler OnSYACSWriteSec;
    }

    /// <summary>
    /// The control's coclass interface: its methods and properties with its events.
    /// </summary>
    [ComImport]
    [Guid("FCA08677-BD56-4D4F-ABA1-553150559A7D")]
    [CoClass(typeof(VELMEVAN32XClass))]
    public interface VELMEVAN32X : IFSYACS32X, IFSYACS32XEvents_Event
    {
    }
}
