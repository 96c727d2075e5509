/*
 * Forwards events arriving through the IFSYACS32XEvents interface to public delegate fields, one
 * field per event method. Each method checks its own field and, if it is set, invokes it with the
 * same arguments. If the field is null, the event is dropped with no effect or error. Handlers are
 * attached by assigning these fields; the only other state is an integer cookie.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Resources;

namespace RALRIVEL
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM callers reach this
    /// object only through IFSYACS32XEvents; FHidden marks the type as hidden in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IFSYACS32XEvents_SinkHelper : IFSYACS32XEvents
    {
        /// <summary>
        /// Each delegate field serves exactly one event method below; a plain assignment replaces
        /// whatever handler the field held before.
        /// </summary>
        public IFSYACS32XEvents_OnClickEventHandler m_OnClickDelegate;

        public IFSYACS32XEvents_OnSYACSConnectEventHandler m_OnSYACSConnectDelegate;

        public IFSYACS32XEvents_OnSYACSDisConnectEventHandler m_OnSYACSDisConnectDelegate;

        public IFSYACS32XEvents_OnSYACSUpRecordEventHandler m_OnSYACSUpRecordDelegate;

        public IFSYACS32XEvents_OnSYACSUpComEventHandler m_OnSYACSUpComDelegate;

        public IFSYACS32XEvents_OnSYACSOtherCMDEventHandler m_OnSYACSOtherCMDDelegate;

        public IFSYACS32XEvents_OnSYACSUpSignEventHandler m_OnSYACSUpSignDelegate;

        public IFSYACS32XEvents_OnSYACSWriteSecEventHandler m_OnSYACSWriteSecDelegate;

        /// <summary>
        /// Set to 0 at construction; no method in this class reads or changes it afterward.
        /// </summary>
        public int m_dwCookie;

        public void OnClick()
        {
            if (m_OnClickDelegate != null)
            {
                m_OnClickDelegate();
            }
        }

        /// <summary>
        /// Arguments pass through untouched: a call with cSock 5 and eventInfo 2 reaches the
        /// handler as (5, 2).
        /// </summary>
        public void OnSYACSConnect(int cSock, byte eventInfo)
        {
            if (m_OnSYACSConnectDelegate != null)
            {
                m_OnSYACSConnectDelegate(cSock, eventInfo);
            }
        }

        public void OnSYACSDisConnect(int cSock, byte eventInfo)
        {
            if (m_OnSYACSDisConnectDelegate != null)
            {
                m_OnSYACSDisConnectDelegate(cSock, eventInfo);
            }
        }

        public void OnSYACSUpRecord(int cSock, byte eventInfo)
        {
            if (m_OnSYACSUpRecordDelegate != null)
            {
                m_OnSYACSUpRecordDelegate(cSock, eventInfo);
            }
        }

        public void OnSYACSUpCom(int cSock, byte eventInfo)
        {
            if (m_OnSYACSUpComDelegate != null)
            {
                m_OnSYACSUpComDelegate(cSock, eventInfo);
            }
        }

        public void OnSYACSOtherCMD(int cSock, byte eventInfo)
        {
            if (m_OnSYACSOtherCMDDelegate != null)
            {
                m_OnSYACSOtherCMDDelegate(cSock, eventInfo);
            }
        }

        public void OnSYACSUpSign(int cSock, byte eventInfo)
        {
            if (m_OnSYACSUpSignDelegate != null)
            {
                m_OnSYACSUpSignDelegate(cSock, eventInfo);
            }
        }

        public void OnSYACSWriteSec(int cSock, byte eventInfo)
        {
            if (m_OnSYACSWriteSecDelegate != null)
            {
                m_OnSYACSWriteSecDelegate(cSock, eventInfo);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a helper; these assignments match the
        /// default values the fields would already have.
        /// </summary>
        internal IFSYACS32XEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnClickDelegate = null;
            m_OnSYACSConnectDelegate = null;
            m_OnSYACSDisConnectDelegate = null;
            m_OnSYACSUpRecordDelegate = null;
            m_OnSYACSUpComDelegate = null;
            m_OnSYACSOtherCMDDelegate = null;
            m_OnSYACSUpSignDelegate = null;
            m_OnSYACSWriteSecDelegate = null;
        }
    }
}
