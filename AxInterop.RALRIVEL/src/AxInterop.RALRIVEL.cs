/*
 * Hosts a COM ActiveX control on a Windows Forms surface through AxHost and exposes its
 * properties, methods and events as .NET members. AxHost creates the control from the class ID
 * given to the base constructor. AttachInterfaces then casts it into the ocx field, and CreateSink
 * connects a multicaster to its event connection point. Every method, and every property except
 * Enabled, checks ocx and throws InvalidActiveXStateException while it is null, otherwise
 * forwarding the call unchanged. The internal RaiseOn methods pass event arguments on to the
 * public .NET events, and DetachSink cuts the event connection again.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
namespace AxRALRIVEL
{
/// <summary>
/// ClsidAttribute binds this wrapper class to the COM class it hosts. DesignTimeVisible(true) lets
/// the component appear in the Windows Forms designer.
/// </summary>
[AxHost.ClsidAttribute("{37fdcf35-feb8-48c6-a72c-715ba157eef0}"), DesignTimeVisible(true)]
public class AxVELMEVAN32X : AxHost
{
  /// <summary>
  /// Typed interface to the live control, assigned only in AttachInterfaces. It stays null before
  /// that call and also when the cast there fails, which is the case every null check in this class
  /// guards against.
  /// </summary>
  private RALRIVEL.IFSYACS32X ocx;
  /// <summary>
  /// Sink object handed to the connection point in CreateSink. It is built with a reference back to
  /// this wrapper.
  /// </summary>
  private AxVELMEVAN32XEventMulticaster eventMulticaster;
  /// <summary>
  /// Handle of the event connection made in CreateSink, which DetachSink later disconnects. It
  /// stays null if CreateSink throws before the assignment completes.
  /// </summary>
  private ConnectionPointCookie cookie;


	/// <summary>
	/// Hands the control's class ID, as a string without braces, to AxHost, which uses it to create
	/// the COM object when the handle is created.
	/// </summary>
	public AxVELMEVAN32X() : base("37FDCF35-FEB8-48C6-A72C-715BA157EEF0")
  {
    // Registers AboutBox with AxHost, so an About request from the host is routed to the control's
    // own AboutBox. If ocx is still null when that happens, the call throws
    // InvalidActiveXStateException.
    SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
  }


  /// <summary>
  /// DispId binds the property to the dispatch member with that ID in the control. Hidden keeps the
  /// designer from writing the value into generated initialization code.
  /// </summary>
  [DispId(-518)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public virtual System.String Caption
  {
    get
    {
      // Reading before the control is attached throws instead of returning a default value, with
      // PropertyGet recorded as the kind of access that failed.
      if(ocx == null) 
        throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
      return ocx.Caption;
    }
    set
    {
      // The setter applies the same guard with PropertySet as the access kind, so no value is
      // cached for later while ocx is null.
      if(ocx == null) 
        throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
      ocx.Caption = value;
    }
  }

	
  /// <summary>
  /// ComAliasName records that the control stores this value as a 32-bit unsigned OLE color, while
  /// the .NET side works with System.Drawing.Color.
  /// </summary>
  [ComAliasName("System.UInt32"), DispId(-501)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public virtual System.Drawing.Color Color
  {
    get
    {
      if(ocx == null) 
        throw new AxHost.InvalidActiveXStateException("Color", AxHost.ActiveXInvokeKind.PropertyGet);
      // AxHost converts the control's OLE color number into a Color on every read, so nothing is
      // cached in the wrapper.
      return AxHost.GetColorFromOleColor(ocx.Color);
    }
    set
    {
      if(ocx == null) 
        throw new AxHost.InvalidActiveXStateException("Color", AxHost.ActiveXInvokeKind.PropertySet);
      // The reverse conversion turns the Color back into the OLE color form before it is assigned
      // to the control.
      ocx.Color = AxHost.GetOleColorFromColor(value);
    }
  }

	
  /// <summary>
  /// Browsable(true) keeps Enabled in the property grid even though its value is hidden from
  /// designer serialization.
  /// </summary>
  [DispId(-514)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(true)]
  public override bool Enabled
  {
    get
    {
      // Falls back to the host window's Enabled until ocx exists and AxHost reports its properties
      // valid. As a result this getter never throws, unlike the other properties in this class.
      if ((ocx != null) && PropsValid())
        return ocx.Enabled;
      else
        return base.Enabled;
    }
    set
    {
      // The host window is always updated first. The value is forwarded to the control only once
      // ocx exists, so a value set before attachment lands only on the host window.
      base.Enabled = value;
      if (ocx != null)
        ocx.Enabled = value;
    }
  }

	
  /// <summary>
  /// Reads and writes the control's own Visible member. That member is separate from the inherited
  /// Control.Visible, which shows or hides the host window.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(216)]
  public virtual System.Boolean CtlVisible
  {
    get
    {
      if(ocx == null) 
        throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertyGet);
      return ocx.Visible;
    }
    set
    {
      if(ocx == null) 
        throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertySet);
      ocx.Visible = value;
    }
  }

	
  /// <summary>
  /// Read-only and hidden from the property grid. There is no setter, so assigning it does not
  /// compile.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(219)]
  public virtual System.Int32 VisibleDockClientCount
  {
    get
    {
      if(ocx == null) 
        throw new AxHost.InvalidActiveXStateException("VisibleDockClientCount", AxHost.ActiveXInvokeKind.PropertyGet);
      // The count is returned exactly as the control reports it; no range check or conversion
      // happens here.
      return ocx.VisibleDockClientCount;
    }
  }


  /// <summary>
  /// Uses the standard EventHandler signature. Each of the other events carries its own argument
  /// class from the AxRALRIVEL namespace.
  /// </summary>
  public event System.EventHandler OnClick;

  
  /// <summary>
  /// This and the following events each have a dedicated delegate type. The wrapper only relays
  /// them through the RaiseOn methods and keeps no event state of its own.
  /// </summary>
  public event AxRALRIVEL.IFSYACS32XEvents_OnSYACSConnectEventHandler OnSYACSConnect;

  
  public event AxRALRIVEL.IFSYACS32XEvents_OnSYACSDisConnectEventHandler OnSYACSDisConnect;

  
  public event AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpRecordEventHandler OnSYACSUpRecord;

  
  public event AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpComEventHandler OnSYACSUpCom;

  
  public event AxRALRIVEL.IFSYACS32XEvents_OnSYACSOtherCMDEventHandler OnSYACSOtherCMD;

  
  public event AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpSignEventHandler OnSYACSUpSign;

  
  /// <summary>
  /// Last of the control-specific events; it is raised by RaiseOnOnSYACSWriteSec.
  /// </summary>
  public event AxRALRIVEL.IFSYACS32XEvents_OnSYACSWriteSecEventHandler OnSYACSWriteSec;

	/// <summary>
	/// All methods below share one pattern. Each refuses to run while ocx is null, then calls the
	/// control member of the same name with the same arguments and returns its result unchanged. No
	/// argument is checked or converted here.
	/// </summary>
	public virtual System.Int32 GetConIPInfoBX(System.Int32 cSock, System.Int32 timeO, System.Int32 ipDa) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetConIPInfoBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    // The meaning of the returned Int32, whether a status or a value, is decided by the control,
    // not by this wrapper.
    System.Int32 result = ocx.GetConIPInfoBX(cSock, timeO, ipDa);
    return result;
  }
	/// <summary>
	/// errRet is passed by reference, so the caller's starting value goes in and the byte the
	/// control writes back is visible afterwards.
	/// </summary>
	public virtual System.Int32 SetConIPInfoBX(System.Int32 cSock, System.Int32 timeO, System.Int32 ipDa, ref System.Byte errRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("SetConIPInfoBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.SetConIPInfoBX(cSock, timeO, ipDa, ref errRet);
    return result;
  }
	/// <summary>
	/// wCou and wmust are single bytes, so a value above 255 must be narrowed by the caller before
	/// this call will compile.
	/// </summary>
	public virtual System.Int32 WriteConComBX(System.Int32 cSock, System.Int32 timeO, System.Int32 wData, System.Byte wCou, System.Byte wmust, ref System.Byte writeRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("WriteConComBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.WriteConComBX(cSock, timeO, wData, wCou, wmust, ref writeRet);
    return result;
  }
	/// <summary>
	/// tmbrate is a 16-bit unsigned value ranging from 0 to 65535, while the other three settings
	/// are single bytes ranging from 0 to 255.
	/// </summary>
	public virtual System.Int32 SetConComCSX(System.Int32 cSock, System.UInt16 tmbrate, System.Byte tmparity, System.Byte tmbits, System.Byte tmstops) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("SetConComCSX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.SetConComCSX(cSock, tmbrate, tmparity, tmbits, tmstops);
    return result;
  }
	/// <summary>
	/// Five arguments are 16-bit unsigned values while prndata is a plain Int32. All of them are
	/// forwarded without a range check.
	/// </summary>
	public virtual System.Int32 SetConPrnDataX(System.Int32 cSock, System.Int32 prndata, System.UInt16 wzindx, System.UInt16 dtindx, System.UInt16 xhindx, System.UInt16 tmindx, System.UInt16 cou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("SetConPrnDataX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.SetConPrnDataX(cSock, prndata, wzindx, dtindx, xhindx, tmindx, cou);
    return result;
  }
	/// <summary>
	/// Takes only cSock, which every connection-specific method here receives as its first
	/// argument.
	/// </summary>
	public virtual System.Int32 GetConIP(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetConIP", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetConIP(cSock);
    return result;
  }
	/// <summary>
	/// secxh and wCou are bytes while nm and wData are Int32. The wrapper only passes them through.
	/// </summary>
	public virtual System.Int32 WriteConSecX(System.Int32 cSock, System.Int32 nm, System.Byte secxh, System.Int32 wData, System.Byte wCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("WriteConSecX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.WriteConSecX(cSock, nm, secxh, wData, wCou);
    return result;
  }
	/// <summary>
	/// Takes no argument but still throws when ocx is null, like every forwarding method in this
	/// class.
	/// </summary>
	public virtual System.Int32 DrawTextBiDiModeFlagsReadingOnly() 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("DrawTextBiDiModeFlagsReadingOnly", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.DrawTextBiDiModeFlagsReadingOnly();
    return result;
  }
	/// <summary>
	/// Returns nothing. On the .NET side, the only signal this wrapper adds is the exception raised
	/// when ocx is null.
	/// </summary>
	public virtual void InitiateAction() 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("InitiateAction", AxHost.ActiveXInvokeKind.MethodInvoke);
    ocx.InitiateAction();
  }
	/// <summary>
	/// Returns the control's Boolean directly. Like the other methods, it cannot be called before
	/// attachment.
	/// </summary>
	public virtual System.Boolean UseRightToLeftReading() 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("UseRightToLeftReading", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Boolean result = ocx.UseRightToLeftReading();
    return result;
  }
	public virtual System.Boolean UseRightToLeftScrollBar() 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("UseRightToLeftScrollBar", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Boolean result = ocx.UseRightToLeftScrollBar();
    return result;
  }
	/// <summary>
	/// The flag is forwarded as is; the wrapper keeps no copy of it.
	/// </summary>
	public virtual void SetSubComponent(System.Boolean isSubComponent) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("SetSubComponent", AxHost.ActiveXInvokeKind.MethodInvoke);
    ocx.SetSubComponent(isSubComponent);
  }
	/// <summary>
	/// Also the target of the AboutBoxDelegate registered in the constructor, so that route goes
	/// through the same null check.
	/// </summary>
	public virtual void AboutBox() 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
    ocx.AboutBox();
  }
	/// <summary>
	/// lPort is forwarded unchanged as a 32-bit integer.
	/// </summary>
	public virtual System.Int32 LoadFCPSDKX(System.Int32 lPort) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("LoadFCPSDKX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.LoadFCPSDKX(lPort);
    return result;
  }
	/// <summary>
	/// The only forwarding method here that returns a 16-bit unsigned value, ranging from 0 to
	/// 65535.
	/// </summary>
	public virtual System.UInt16 GetSDKVerX() 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetSDKVerX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.UInt16 result = ocx.GetSDKVerX();
    return result;
  }
	public virtual System.Int32 GetConInfoX(System.Int32 cSock, System.Int32 iPInfo) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetConInfoX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetConInfoX(cSock, iPInfo);
    return result;
  }
	/// <summary>
	/// Takes only the connection argument and returns the control's result without interpretation.
	/// </summary>
	public virtual System.Int32 CloseConLinkX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("CloseConLinkX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.CloseConLinkX(cSock);
    return result;
  }
	/// <summary>
	/// The X-suffixed methods take no timeO argument. Many of them have a BX-suffixed counterpart
	/// further down that adds timeO and often a by-reference result byte.
	/// </summary>
	public virtual System.Int32 ResetConX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ResetConX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ResetConX(cSock);
    return result;
  }
	/// <summary>
	/// ReadNextRecordX and ReadRecordX both take only cSock. Their counterparts ReadNextRecordBX
	/// and ReadRecordBX add cou by reference, timeO and pReco.
	/// </summary>
	public virtual System.Int32 ReadNextRecordX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadNextRecordX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadNextRecordX(cSock);
    return result;
  }
	public virtual System.Int32 ReadRecordX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadRecordX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadRecordX(cSock);
    return result;
  }
	public virtual System.Int32 EnterUpRecordX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("EnterUpRecordX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.EnterUpRecordX(cSock);
    return result;
  }
	public virtual System.Int32 CancelUpRecordX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("CancelUpRecordX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.CancelUpRecordX(cSock);
    return result;
  }
	public virtual System.Int32 SetAutoUpRecordX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("SetAutoUpRecordX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.SetAutoUpRecordX(cSock);
    return result;
  }
	public virtual System.Int32 SetGetUpRecordX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("SetGetUpRecordX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.SetGetUpRecordX(cSock);
    return result;
  }
	/// <summary>
	/// Like the other DelAll methods, it forwards cSock only; any confirmation comes from the
	/// control's return value.
	/// </summary>
	public virtual System.Int32 DelAllRecordX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("DelAllRecordX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.DelAllRecordX(cSock);
    return result;
  }
	/// <summary>
	/// rly is a single byte and optime is a signed 16-bit value, so optime cannot exceed 32767.
	/// </summary>
	public virtual System.Int32 OpenRlyByBhX(System.Int32 cSock, System.Byte rly, System.Int16 optime) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("OpenRlyByBhX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.OpenRlyByBhX(cSock, rly, optime);
    return result;
  }
	public virtual System.Int32 CloseRlyByBhX(System.Int32 cSock, System.Byte rly) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("CloseRlyByBhX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.CloseRlyByBhX(cSock, rly);
    return result;
  }
	/// <summary>
	/// rdBh is a single byte, so only values from 0 to 255 can be passed.
	/// </summary>
	public virtual System.Int32 OpenRlyByRdX(System.Int32 cSock, System.Byte rdBh) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("OpenRlyByRdX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.OpenRlyByRdX(cSock, rdBh);
    return result;
  }
	public virtual System.Int32 CloseRlyByRdX(System.Int32 cSock, System.Byte rdBh) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("CloseRlyByRdX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.CloseRlyByRdX(cSock, rdBh);
    return result;
  }
	/// <summary>
	/// optCard and cardCou are plain Int32 values. Any structure they carry is interpreted by the
	/// control.
	/// </summary>
	public virtual System.Int32 CardOptX(System.Int32 cSock, System.Int32 optCard, System.Int32 cardCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("CardOptX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.CardOptX(cSock, optCard, cardCou);
    return result;
  }
	public virtual System.Int32 ReadCardByBhX(System.Int32 cSock, System.Int32 cardBh, System.Int32 bhCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadCardByBhX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadCardByBhX(cSock, cardBh, bhCou);
    return result;
  }
	public virtual System.Int32 ReadCardByNmX(System.Int32 cSock, System.Int32 cardNm, System.Int32 nmCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadCardByNmX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadCardByNmX(cSock, cardNm, nmCou);
    return result;
  }
	public virtual System.Int32 DelAllCardX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("DelAllCardX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.DelAllCardX(cSock);
    return result;
  }
	/// <summary>
	/// Spelled TimeZonOptX with a capital Z, while the BX counterpart is TimezonOptBX with a
	/// lowercase z. Each wrapper name matches the interface member it calls.
	/// </summary>
	public virtual System.Int32 TimeZonOptX(System.Int32 cSock, System.Int32 optZon, System.Int32 zonCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("TimeZonOptX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.TimeZonOptX(cSock, optZon, zonCou);
    return result;
  }
	public virtual System.Int32 ReadZonX(System.Int32 cSock, System.Int32 zonBh, System.Int32 zonCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadZonX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadZonX(cSock, zonBh, zonCou);
    return result;
  }
	public virtual System.Int32 AppOptX(System.Int32 cSock, System.Int32 optApp, System.Int32 appCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("AppOptX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.AppOptX(cSock, optApp, appCou);
    return result;
  }
	public virtual System.Int32 ReadAppX(System.Int32 cSock, System.Int32 appBh, System.Int32 appCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadAppX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadAppX(cSock, appBh, appCou);
    return result;
  }
	public virtual System.Int32 ReaderOptX(System.Int32 cSock, System.Int32 optReader, System.Int32 readerCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReaderOptX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReaderOptX(cSock, optReader, readerCou);
    return result;
  }
	public virtual System.Int32 ReadReaderX(System.Int32 cSock, System.Int32 readerBh, System.Int32 readerCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadReaderX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadReaderX(cSock, readerBh, readerCou);
    return result;
  }
	/// <summary>
	/// Takes optCs by value. The BX counterpart CsOptBX also returns csRet by reference.
	/// </summary>
	public virtual System.Int32 CsOptX(System.Int32 cSock, System.Int32 optCs) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("CsOptX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.CsOptX(cSock, optCs);
    return result;
  }
	public virtual System.Int32 ReadCsX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadCsX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadCsX(cSock);
    return result;
  }
	public virtual System.Int32 TestConLinkX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("TestConLinkX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.TestConLinkX(cSock);
    return result;
  }
	public virtual System.Int32 GetConDateTimeX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetConDateTimeX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetConDateTimeX(cSock);
    return result;
  }
	/// <summary>
	/// dt is a plain Int32 forwarded as is; no DateTime conversion happens in this wrapper.
	/// </summary>
	public virtual System.Int32 SetConDateTimeX(System.Int32 cSock, System.Int32 dt) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("SetConDateTimeX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.SetConDateTimeX(cSock, dt);
    return result;
  }
	public virtual System.Int32 GetConSoftVerX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetConSoftVerX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetConSoftVerX(cSock);
    return result;
  }
	/// <summary>
	/// The count comes back as the Int32 return value. GetMaxCardCouBX instead reports it through a
	/// UInt32 reference argument.
	/// </summary>
	public virtual System.Int32 GetMaxCardCouX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetMaxCardCouX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetMaxCardCouX(cSock);
    return result;
  }
	public virtual System.Int32 GetCardCouX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetCardCouX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetCardCouX(cSock);
    return result;
  }
	public virtual System.Int32 GetRecoCouX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetRecoCouX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetRecoCouX(cSock);
    return result;
  }
	public virtual System.Int32 GetConIPInfoX(System.Int32 cSock) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetConIPInfoX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetConIPInfoX(cSock);
    return result;
  }
	/// <summary>
	/// ipDa is forwarded unchanged as a 32-bit integer.
	/// </summary>
	public virtual System.Int32 SetConIPInfoX(System.Int32 cSock, System.Int32 ipDa) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("SetConIPInfoX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.SetConIPInfoX(cSock, ipDa);
    return result;
  }
	/// <summary>
	/// The same as WriteConComBX without the timeO argument and the writeRet output byte.
	/// </summary>
	public virtual System.Int32 WriteConComX(System.Int32 cSock, System.Int32 wData, System.Byte wCou, System.Byte wmust) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("WriteConComX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.WriteConComX(cSock, wData, wCou, wmust);
    return result;
  }
	/// <summary>
	/// cou, conID and cmdtype are passed by reference and may be changed by the control, while
	/// peekcmdtype goes in by value only. conID is UInt16 here but Int16 in GetConDataX, so one
	/// variable cannot serve both calls without a cast; for example, UInt16 65535 cast to Int16
	/// becomes -1.
	/// </summary>
	public virtual System.Int32 PeekConDataTypeX(System.Int32 cSock, ref System.Byte cou, ref System.UInt16 conID, ref System.Byte cmdtype, System.Byte peekcmdtype) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("PeekConDataTypeX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.PeekConDataTypeX(cSock, ref cou, ref conID, ref cmdtype, peekcmdtype);
    return result;
  }
	/// <summary>
	/// Only cou and conID come back by reference. cmdtype and pData are passed by value.
	/// </summary>
	public virtual System.Int32 GetConDataX(System.Int32 cSock, ref System.Byte cou, ref System.Int16 conID, System.Byte cmdtype, System.Int32 pData) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetConDataX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetConDataX(cSock, ref cou, ref conID, cmdtype, pData);
    return result;
  }
	/// <summary>
	/// cou is passed by reference and may be updated by the control. pReco is forwarded by value as
	/// a 32-bit integer.
	/// </summary>
	public virtual System.Int32 ReadNextRecordBX(System.Int32 cSock, ref System.Byte cou, System.Int32 timeO, System.Int32 pReco) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadNextRecordBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadNextRecordBX(cSock, ref cou, timeO, pReco);
    return result;
  }
	public virtual System.Int32 ReadRecordBX(System.Int32 cSock, ref System.Byte cou, System.Int32 timeO, System.Int32 pReco) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadRecordBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadRecordBX(cSock, ref cou, timeO, pReco);
    return result;
  }
	/// <summary>
	/// enRet returns the control's byte by reference alongside the Int32 result.
	/// </summary>
	public virtual System.Int32 EnterUpRecordBX(System.Int32 cSock, System.Int32 timeO, ref System.Byte enRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("EnterUpRecordBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.EnterUpRecordBX(cSock, timeO, ref enRet);
    return result;
  }
	public virtual System.Int32 CancelUpRecordBX(System.Int32 cSock, System.Int32 timeO, ref System.Byte cancelRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("CancelUpRecordBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.CancelUpRecordBX(cSock, timeO, ref cancelRet);
    return result;
  }
	public virtual System.Int32 SetAutoUpRecordBX(System.Int32 cSock, System.Int32 timeO, ref System.Byte autoupRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("SetAutoUpRecordBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.SetAutoUpRecordBX(cSock, timeO, ref autoupRet);
    return result;
  }
	public virtual System.Int32 SetGetUpRecordBX(System.Int32 cSock, System.Int32 timeO, ref System.Byte getupRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("SetGetUpRecordBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.SetGetUpRecordBX(cSock, timeO, ref getupRet);
    return result;
  }
	public virtual System.Int32 DelAllRecordBX(System.Int32 cSock, System.Int32 timeO, ref System.Byte delRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("DelAllRecordBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.DelAllRecordBX(cSock, timeO, ref delRet);
    return result;
  }
	/// <summary>
	/// Combines OpenRlyByBhX's rly and optime with timeO and an openRet byte returned by reference.
	/// </summary>
	public virtual System.Int32 OpenRlyByBhBX(System.Int32 cSock, System.Int32 timeO, System.Byte rly, System.Int16 optime, ref System.Byte openRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("OpenRlyByBhBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.OpenRlyByBhBX(cSock, timeO, rly, optime, ref openRet);
    return result;
  }
	public virtual System.Int32 CloseRlyByBhBX(System.Int32 cSock, System.Int32 timeO, System.Byte rly, ref System.Byte closeRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("CloseRlyByBhBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.CloseRlyByBhBX(cSock, timeO, rly, ref closeRet);
    return result;
  }
	public virtual System.Int32 OpenRlyByRdBX(System.Int32 cSock, System.Int32 timeO, System.Byte rdBh, ref System.Byte openRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("OpenRlyByRdBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.OpenRlyByRdBX(cSock, timeO, rdBh, ref openRet);
    return result;
  }
	public virtual System.Int32 CloseRlyByRdBX(System.Int32 cSock, System.Int32 timeO, System.Byte rdBh, ref System.Byte closeRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("CloseRlyByRdBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.CloseRlyByRdBX(cSock, timeO, rdBh, ref closeRet);
    return result;
  }
	/// <summary>
	/// dcmodiRet is passed by value, unlike the by-reference result bytes of other BX methods, so
	/// the control cannot change the caller's variable through it.
	/// </summary>
	public virtual System.Int32 CardOptBX(System.Int32 cSock, ref System.Byte cou, System.Int32 timeO, System.Int32 optCard, System.Int32 cardCou, System.Int32 dcmodiRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("CardOptBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.CardOptBX(cSock, ref cou, timeO, optCard, cardCou, dcmodiRet);
    return result;
  }
	public virtual System.Int32 ReadCardByBhBX(System.Int32 cSock, ref System.Byte cou, System.Int32 timeO, System.Int32 cardBh, System.Int32 bhCou, System.Int32 optCard) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadCardByBhBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadCardByBhBX(cSock, ref cou, timeO, cardBh, bhCou, optCard);
    return result;
  }
	public virtual System.Int32 ReadCardByNmBX(System.Int32 cSock, ref System.Byte cou, System.Int32 timeO, System.Int32 cardNm, System.Int32 nmCou, System.Int32 optCard) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadCardByNmBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadCardByNmBX(cSock, ref cou, timeO, cardNm, nmCou, optCard);
    return result;
  }
	public virtual System.Int32 DelAllCardBX(System.Int32 cSock, System.Int32 timeO, ref System.Byte delRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("DelAllCardBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.DelAllCardBX(cSock, timeO, ref delRet);
    return result;
  }
	/// <summary>
	/// zonmodiRet is likewise passed by value; only cou comes back by reference.
	/// </summary>
	public virtual System.Int32 TimezonOptBX(System.Int32 cSock, ref System.Byte cou, System.Int32 timeO, System.Int32 optZon, System.Int32 zonCou, System.Int32 zonmodiRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("TimezonOptBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.TimezonOptBX(cSock, ref cou, timeO, optZon, zonCou, zonmodiRet);
    return result;
  }
	public virtual System.Int32 ReadzonBX(System.Int32 cSock, ref System.Byte cou, System.Int32 timeO, System.Int32 zonBh, System.Int32 zonCou, System.Int32 optZon) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadzonBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadzonBX(cSock, ref cou, timeO, zonBh, zonCou, optZon);
    return result;
  }
	/// <summary>
	/// appmodiRet is passed by value, and cou is the only by-reference argument.
	/// </summary>
	public virtual System.Int32 AppOptBX(System.Int32 cSock, ref System.Byte cou, System.Int32 timeO, System.Int32 optApp, System.Int32 appCou, System.Int32 appmodiRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("AppOptBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.AppOptBX(cSock, ref cou, timeO, optApp, appCou, appmodiRet);
    return result;
  }
	public virtual System.Int32 ReadAppBX(System.Int32 cSock, ref System.Byte cou, System.Int32 timeO, System.Int32 appBh, System.Int32 appCou, System.Int32 optApp) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadAppBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadAppBX(cSock, ref cou, timeO, appBh, appCou, optApp);
    return result;
  }
	/// <summary>
	/// readermodiRet is passed by value, and cou is the only by-reference argument.
	/// </summary>
	public virtual System.Int32 ReaderOptBX(System.Int32 cSock, ref System.Byte cou, System.Int32 timeO, System.Int32 optReader, System.Int32 readerCou, System.Int32 readermodiRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReaderOptBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReaderOptBX(cSock, ref cou, timeO, optReader, readerCou, readermodiRet);
    return result;
  }
	public virtual System.Int32 ReadReaderBX(System.Int32 cSock, ref System.Byte cou, System.Int32 timeO, System.Int32 readerBh, System.Int32 readerCou, System.Int32 optReader) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadReaderBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadReaderBX(cSock, ref cou, timeO, readerBh, readerCou, optReader);
    return result;
  }
	public virtual System.Int32 CsOptBX(System.Int32 cSock, System.Int32 timeO, System.Int32 optCs, ref System.Byte csRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("CsOptBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.CsOptBX(cSock, timeO, optCs, ref csRet);
    return result;
  }
	/// <summary>
	/// Takes optCs by value and has no by-reference argument, so the Int32 result is its only
	/// output.
	/// </summary>
	public virtual System.Int32 ReadCsBX(System.Int32 cSock, System.Int32 timeO, System.Int32 optCs) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("ReadCsBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.ReadCsBX(cSock, timeO, optCs);
    return result;
  }
	/// <summary>
	/// conID and recordUpRet both come back by reference. conID is UInt16, matching
	/// PeekConDataTypeX.
	/// </summary>
	public virtual System.Int32 TestConLinkBX(System.Int32 cSock, ref System.UInt16 conID, System.Int32 timeO, ref System.Byte recordUpRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("TestConLinkBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.TestConLinkBX(cSock, ref conID, timeO, ref recordUpRet);
    return result;
  }
	/// <summary>
	/// conDateTime is passed by value, so nothing comes back through it to the caller's variable.
	/// </summary>
	public virtual System.Int32 GetConDateTimeBX(System.Int32 cSock, System.Int32 timeO, System.Int32 conDateTime) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetConDateTimeBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetConDateTimeBX(cSock, timeO, conDateTime);
    return result;
  }
	/// <summary>
	/// dtSetRet returns the control's byte by reference. conDateTime is passed by value, as in
	/// GetConDateTimeBX.
	/// </summary>
	public virtual System.Int32 SetConDateTimeBX(System.Int32 cSock, System.Int32 timeO, System.Int32 conDateTime, ref System.Byte dtSetRet) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("SetConDateTimeBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.SetConDateTimeBX(cSock, timeO, conDateTime, ref dtSetRet);
    return result;
  }
	/// <summary>
	/// sVer is a 16-bit unsigned value written back by reference, the same width as GetSDKVerX's
	/// return value.
	/// </summary>
	public virtual System.Int32 GetConSoftVerBX(System.Int32 cSock, System.Int32 timeO, ref System.UInt16 sVer) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetConSoftVerBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetConSoftVerBX(cSock, timeO, ref sVer);
    return result;
  }
	/// <summary>
	/// maxCardCou is UInt32, ranging from 0 to 4294967295, which is wider than the Int32 return
	/// value.
	/// </summary>
	public virtual System.Int32 GetMaxCardCouBX(System.Int32 cSock, System.Int32 timeO, ref System.UInt32 maxCardCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetMaxCardCouBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetMaxCardCouBX(cSock, timeO, ref maxCardCou);
    return result;
  }
	public virtual System.Int32 GetCardCouBX(System.Int32 cSock, System.Int32 timeO, ref System.UInt32 cardCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetCardCouBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetCardCouBX(cSock, timeO, ref cardCou);
    return result;
  }
	/// <summary>
	/// recoCou is UInt32 written back by reference, like the other count outputs of the BX methods.
	/// </summary>
	public virtual System.Int32 GetRecoCouBX(System.Int32 cSock, System.Int32 timeO, ref System.UInt32 recoCou) 
  {
    if (ocx == null)
      throw new AxHost.InvalidActiveXStateException("GetRecoCouBX", AxHost.ActiveXInvokeKind.MethodInvoke);
    System.Int32 result = ocx.GetRecoCouBX(cSock, timeO, ref recoCou);
    return result;
  }
  /// <summary>
  /// AxHost calls this after the control is created to connect its events. Any exception is
  /// swallowed, so a control that cannot be advised still works but raises no events, and cookie
  /// may stay null.
  /// </summary>
  protected override void CreateSink()
  {
   	try 
    {
      // The multicaster must exist before the cookie is created, because it is the sink object
      // passed to the connection point.
      eventMulticaster = new AxVELMEVAN32XEventMulticaster(this);
      // The typeof argument names the outgoing interface to look up on ocx. If ocx is null here,
      // the exception is caught by the handler below.
      cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(RALRIVEL.IFSYACS32XEvents));
    }
    catch(Exception)
    {
    }
  }
  /// <summary>
  /// Called by AxHost during teardown. If CreateSink failed, cookie is null and the resulting
  /// exception is caught, so teardown continues.
  /// </summary>
  protected override void DetachSink()
  {
    try 
    {
      cookie.Disconnect();
    }		
    catch(Exception)
    {
    }	
  }


  /// <summary>
  /// GetOcx returns the raw control object. If that object lacks the IFSYACS32X interface, the cast
  /// throws, the exception is swallowed and ocx stays null.
  /// </summary>
  protected override void AttachInterfaces()
  {
    try 
    {
      // Every forwarding member depends on this assignment. Until it succeeds they throw
      // InvalidActiveXStateException, and Enabled falls back to the base value.
      ocx = (RALRIVEL.IFSYACS32X) GetOcx();
    }
    catch(Exception)
    {
    }
  }
  
  /// <summary>
  /// Internal, so only code in this assembly can raise the event. With no subscriber, the null
  /// check makes the call do nothing.
  /// </summary>
  internal void RaiseOnOnClick(object sender, EventArgs e)
  { 
    if (OnClick != null)
      OnClick(sender, e);
  }
  
  /// <summary>
  /// Passes sender and the control's argument object through unchanged. The same holds for each
  /// RaiseOn method below.
  /// </summary>
  internal void RaiseOnOnSYACSConnect(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSConnectEvent e)
  { 
    if (OnSYACSConnect != null)
      OnSYACSConnect(sender, e);
  }
  
  internal void RaiseOnOnSYACSDisConnect(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSDisConnectEvent e)
  { 
    if (OnSYACSDisConnect != null)
      OnSYACSDisConnect(sender, e);
  }
  
  /// <summary>
  /// Subscribers receive the argument object exactly as the caller supplied it; the wrapper neither
  /// copies nor inspects it.
  /// </summary>
  internal void RaiseOnOnSYACSUpRecord(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpRecordEvent e)
  { 
    if (OnSYACSUpRecord != null)
      OnSYACSUpRecord(sender, e);
  }
  
  internal void RaiseOnOnSYACSUpCom(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpComEvent e)
  { 
    if (OnSYACSUpCom != null)
      OnSYACSUpCom(sender, e);
  }
  
  internal void RaiseOnOnSYACSOtherCMD(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSOtherCMDEvent e)
  { 
    if (OnSYACSOtherCMD != null)
      OnSYACSOtherCMD(sender, e);
  }
  
  internal void RaiseOnOnSYACSUpSign(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSUpSignEvent e)
  { 
    if (OnSYACSUpSign != null)
      OnSYACSUpSign(sender, e);
  }
  
  /// <summary>
  /// Last relay in the class; like the others, it does nothing when OnSYACSWriteSec has no
  /// subscriber.
  /// </summary>
  internal void RaiseOnOnSYACSWriteSec(object sender, AxRALRIVEL.IFSYACS32XEvents_OnSYACSWriteSecEvent e)
  { 
    if (OnSYACSWriteSec != null)
      OnSYACSWriteSec(sender, e);
  }
}

}
