namespace AxRALRIVEL
{
    // Summary:
    //     Raise an event when an intelligent access controller is connected.
    public class IFSYACS32XEvents_OnSYACSConnectEvent
    {
        // Summary:
        //     Communication socket.
        public int cSock;
        /// <summary>
        /// Raw information byte as handed to the constructor; no range check or decoding is done
        /// here, so handlers must interpret it themselves.
        /// </summary>
        public byte eventInfo;

        // Summary:
        //     Constructor to instantiate AxRALRIVEL.IFSYACS32XEvents_OnSYACSConnectEvent.
        //
        // Parameters:
        //   cSock:
        //     communication socket
        public IFSYACS32XEvents_OnSYACSConnectEvent(int cSock, byte eventInfo)
        {
            // Both fields are public and writable, so a handler can overwrite cSock or eventInfo
            // before later subscribers of the same event instance see it.
            this.cSock = cSock;
            this.eventInfo = eventInfo;
        }
    }

    // Summary:
    //     Events that are triggered when the access control device is disconnected.
    public class IFSYACS32XEvents_OnSYACSDisConnectEvent
    {
        //
        // Summary:
        //     communication socket
        public int cSock;
        /// <summary>
        /// Raw information byte passed through unchanged; the class gives it no meaning of its own.
        /// </summary>
        public byte eventInfo;

        // Summary:
        //     Constructor. AxRALRIVEL.IFSYACS32XEvents_OnSYACSDisConnectEvent Constructor
        //
        // Parameters:
        //   cSock:
        //     communication socket
        public IFSYACS32XEvents_OnSYACSDisConnectEvent(int cSock, byte eventInfo)
        {
            // The socket value is stored as given, with no check that it is still open; on a
            // disconnect event it may refer to a connection that is already gone.
            this.cSock = cSock;
            this.eventInfo = eventInfo;
        }
    }

    // Summary:
    //     Other command event.
    public class IFSYACS32XEvents_OnSYACSOtherCMDEvent
    {
        //
        // Summary:
        //     communication socket
        public int cSock;
        /// <summary>
        /// Raw information byte for the command; any value from 0 to 255 is accepted.
        /// </summary>
        public byte eventInfo;

        /// <summary>
        /// Same shape as the other event classes: it only copies the two arguments into public
        /// fields.
        /// </summary>
        public IFSYACS32XEvents_OnSYACSOtherCMDEvent(int cSock, byte eventInfo)
        {
            this.cSock = cSock;
            this.eventInfo = eventInfo;
        }
    }

    /// <summary>
    /// Event argument type for the UpCom event; like its siblings it holds only the socket and an
    /// information byte.
    /// </summary>
    public class IFSYACS32XEvents_OnSYACSUpComEvent
    {
        //
        // Summary:
        //     Communication socket.
        public int cSock;
        /// <summary>
        /// Raw information byte; no validation or mapping is applied.
        /// </summary>
        public byte eventInfo;

        // Summary:
        //     Constructor: AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpComEvent instantiation.
        //
        // Parameters:
        //   cSock:
        //     communication socket
        public IFSYACS32XEvents_OnSYACSUpComEvent(int cSock, byte eventInfo)
        {
            this.cSock = cSock;
            this.eventInfo = eventInfo;
        }
    }

    // Summary:
    //     Access control record.
    public class IFSYACS32XEvents_OnSYACSUpRecordEvent
    {
        //
        // Summary:
        //     communication socket
        public int cSock;
        /// <summary>
        /// Only the socket and an information byte arrive here, so the record data itself has to be
        /// fetched by the handler through the socket.
        /// </summary>
        public byte eventInfo;
        //
        // Summary:
        //     Create an instance of AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpRecordEvent
        //
        // Parameters:
        //   cSock:
        //     Communication socket
        public IFSYACS32XEvents_OnSYACSUpRecordEvent(int cSock, byte eventInfo)
        {
            this.cSock = cSock;
            this.eventInfo = eventInfo;
        }
    }

    /// <summary>
    /// Event argument type for reader signals; it carries only the socket and the information byte.
    /// </summary>
    public class IFSYACS32XEvents_OnSYACSUpSignEvent
    {
        //
        // Summary:
        //     communication socket
        public int cSock;
        /// <summary>
        /// Raw signal information byte, stored unchanged.
        /// </summary>
        public byte eventInfo;

        // Summary:
        //     Constructor. Create an instance of AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpSignEvent.
        //
        // Parameters:
        //   cSock:
        //     Communication socket
        public IFSYACS32XEvents_OnSYACSUpSignEvent(int cSock, byte eventInfo)
        {
            this.cSock = cSock;
            this.eventInfo = eventInfo;
        }
    }

    /// <summary>
    /// Event argument type for the WriteSec event; only the socket and the information byte are
    /// kept.
    /// </summary>
    public class IFSYACS32XEvents_OnSYACSWriteSecEvent
    {
        //
        // Summary:
        //     communication socket
        public int cSock;
        /// <summary>
        /// Raw information byte for write progress; its meaning is not decoded here.
        /// </summary>
        public byte eventInfo;

        // Summary:
        //     Constructor to instantiate the AxRALRIVEL.IFSYACS32XEvents_OnSYACSWriteSecEvent event.
        //
        // Parameters:
        //   cSock:
        //     communication socket
        public IFSYACS32XEvents_OnSYACSWriteSecEvent(int cSock, byte eventInfo)
        {
            // The constructor does no checking, so a zero or negative socket value is stored as
            // given.
            this.cSock = cSock;
            this.eventInfo = eventInfo;
        }
    }

    // Summary:
    //     Raise an event when an intelligent access controller is connected.
    //
    // Parameters:
    //   sender:
    //     Event source.
    //
    //   e:
    //     Event information.
    public delegate void IFSYACS32XEvents_OnSYACSConnectEventHandler(object sender, IFSYACS32XEvents_OnSYACSConnectEvent e);
    //
    // Summary:
    //     Events that are triggered when the access control device is disconnected.
    //
    // Parameters:
    //   sender:
    //     Event source.
    //
    //   e:
    //     Event information.
    public delegate void IFSYACS32XEvents_OnSYACSDisConnectEventHandler(object sender, IFSYACS32XEvents_OnSYACSDisConnectEvent e);
    //
    // Summary:
    //     Access control reader other command events.
    //
    // Parameters:
    //   sender:
    //     Event source.
    //
    //   e:
    //     Event information.
    public delegate void IFSYACS32XEvents_OnSYACSOtherCMDEventHandler(object sender, IFSYACS32XEvents_OnSYACSOtherCMDEvent e);
    //
    // Parameters:
    //   sender:
    //     Event source.
    //
    //   e:
    //     Event information.
    public delegate void IFSYACS32XEvents_OnSYACSUpComEventHandler(object sender, IFSYACS32XEvents_OnSYACSUpComEvent e);
    //
    // Summary:
    //     Access control record.
    //
    // Parameters:
    //   sender:
    //     Event source.
    //
    //   e:
    //     Event information.
    public delegate void IFSYACS32XEvents_OnSYACSUpRecordEventHandler(object sender, IFSYACS32XEvents_OnSYACSUpRecordEvent e);
    //
    // Summary:
    //     Access control reader signals.
    //
    // Parameters:
    //   sender:
    //     Event source.
    //
    //   e:
    //     Event information.
    public delegate void IFSYACS32XEvents_OnSYACSUpSignEventHandler(object sender, IFSYACS32XEvents_OnSYACSUpSignEvent e);
    //
    // Parameters:
    //   sender:
    //     Event source.
    //
    //   e:
    //     Event information.
    public delegate void IFSYACS32XEvents_OnSYACSWriteSecEventHandler(object sender, IFSYACS32XEvents_OnSYACSWriteSecEvent e);
}
