/*
 * Declares a managed COM class for an ActiveX control in which no member has a managed body: each
 * extern method, property accessor and event is handed by the runtime to the COM object created
 * from the class's CLSID. A few members take no connection argument, such as the about box, the
 * reading-order queries, LoadFCPSDKX and GetSDKVerX. From GetConInfoX onward every method takes an
 * int CSock first. Most of those come in pairs: an X form, and a BX form that adds an int TimeO
 * and usually a by-reference result. The class has no fields, so whatever call order the control
 * needs is not checked in managed code. Eight events carry notifications back from the control.
 */
namespace RALRIVEL {
    /// <summary>
    /// Runtime-callable wrapper for the ActiveX control. The Guid below is the CLSID that `new
    /// VELMEVAN32XClass()` asks COM to create. If it changes, or the control is not registered on
    /// the machine, construction fails with a COMException instead of a compile error.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("37FDCF35-FEB8-48C6-A72C-715BA157EEF0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("RALRIVEL.IFSYACS32XEvents\0\0")]
    public class VELMEVAN32XClass : IFSYACS32X, VELMEVAN32X, IFSYACS32XEvents_Event {
        /// <summary>
        /// The InternalCall and extern pair means there is no managed body; the runtime marshals
        /// the call into the COM object. A failing HRESULT from the control reaches the caller as
        /// an exception, and the int result is returned unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(220)]
        public extern virtual int DrawTextBiDiModeFlagsReadingOnly();
        
        /// <summary>
        /// Returns nothing, so the only failure the caller can observe is an exception raised from
        /// a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(221)]
        public extern virtual void InitiateAction();
        
        /// <summary>
        /// COM interop marshals bool as VARIANT_BOOL by default, where 0 is false and -1 is true;
        /// the runtime converts it to a managed bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(223)]
        public extern virtual bool UseRightToLeftReading();
        
        /// <summary>
        /// Like UseRightToLeftReading, this is a plain method rather than a property, so it is
        /// called with parentheses and cannot be assigned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(224)]
        public extern virtual bool UseRightToLeftScrollBar();
        
        /// <summary>
        /// The bool is passed by value and [In] only restates the default direction, so the control
        /// cannot hand a changed value back through this argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(225)]
        public extern virtual void SetSubComponent([System.Runtime.InteropServices.In()] bool IsSubComponent);
        
        /// <summary>
        /// DispId -552 is the standard OLE dispatch ID for a control's about box, so a container
        /// that looks the member up by that ID finds this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-552)]
        public extern virtual void AboutBox();
        
        /// <summary>
        /// Takes an int LPort rather than a CSock. The returned int is passed back exactly as the
        /// control produces it, and no managed code checks what it means.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(226)]
        public extern virtual int LoadFCPSDKX([System.Runtime.InteropServices.In()] int LPort);
        
        /// <summary>
        /// The ushort result ranges from 0 to 65535. Keep it in an int or ushort: stored in a
        /// short, a value of 40000 would read back as -25536.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(227)]
        public extern virtual ushort GetSDKVerX();
        
        /// <summary>
        /// First of the methods that take the int CSock first, and every method after it does the
        /// same; the value is passed through untouched. This one also takes an int IPInfo and,
        /// unlike GetConIPInfoX, has no BX form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(228)]
        public extern virtual int GetConInfoX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int IPInfo);
        
        /// <summary>
        /// Has no BX form, so there is no TimeO argument to pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(229)]
        public extern virtual int CloseConLinkX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// Has the same single-CSock shape as CloseConLinkX and likewise no BX counterpart. Because
        /// the two take identical arguments, calling one in place of the other compiles without a
        /// warning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(230)]
        public extern virtual int ResetConX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// The BX form (DispId 248) adds a by-reference byte Cou, an int TimeO and an int PReco.
        /// The X form returns only its int result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(231)]
        public extern virtual int ReadNextRecordX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// Shares its signature with ReadNextRecordX at DispIds 231 and 232. Their BX forms sit at
        /// 248 and 249, 17 higher.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(232)]
        public extern virtual int ReadRecordX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// In the BX form the arguments become CSock, TimeO, then a by-reference byte EnRet. TimeO
        /// is second there but third in ReadNextRecordBX, and since both neighbours are int, a
        /// swapped order still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(233)]
        public extern virtual int EnterUpRecordX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// The five calls from EnterUpRecordX to DelAllRecordX take only CSock. Their BX forms all
        /// use the same order (CSock, TimeO, ref byte), so a call written for one carries over to
        /// the others.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(234)]
        public extern virtual int CancelUpRecordX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// DispId 235 maps to 252 for its BX form, following the +17 offset that holds for every X
        /// call from 231 to 241.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(235)]
        public extern virtual int SetAutoUpRecordX([System.Runtime.InteropServices.In()] int CSock);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(236)]
        public extern virtual int SetGetUpRecordX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// DelAllCardX at DispId 204 has the same single-CSock shape, so the two are easy to swap
        /// at a call site without any compiler error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(237)]
        public extern virtual int DelAllRecordX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// Rly is a byte, so only 0 to 255 can be sent; an int such as 260 needs an explicit cast
        /// and wraps to 4 in an unchecked context. optime is a short limited to -32768 through
        /// 32767, so 40000 would wrap to -25536.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(238)]
        public extern virtual int OpenRlyByBhX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] byte Rly, 
                        [System.Runtime.InteropServices.In()] short optime);
        
        /// <summary>
        /// Takes the same CSock and byte Rly as OpenRlyByBhX but no optime. The BX form inserts
        /// TimeO between them and appends a by-reference byte CloseRet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(239)]
        public extern virtual int CloseRlyByBhX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] byte Rly);
        
        /// <summary>
        /// Uses a byte RdBh instead of Rly and has no optime. Both open calls take a byte, so
        /// passing the value meant for the other call still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(240)]
        public extern virtual int OpenRlyByRdX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] byte RdBh);
        
        /// <summary>
        /// Has exactly the same signature as OpenRlyByRdX; only the member name (DispId 240 versus
        /// 241) decides which member the control runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(241)]
        public extern virtual int CloseRlyByRdX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] byte RdBh);
        
        /// <summary>
        /// DispId 201 is the lowest custom ID. Checked member by member, the custom IDs run from
        /// 201 to 284 with each used exactly once, so a new member needs an unused value such as
        /// 285 so that no two members answer to the same dispatch ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(201)]
        public extern virtual int CardOptX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int OptCard, 
                        [System.Runtime.InteropServices.In()] int CardCou);
        
        /// <summary>
        /// The BX form adds ref byte Cou and TimeO, plus a trailing int OptCard that this form
        /// lacks. Converting a call from X to BX therefore means adding three arguments, not two.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(202)]
        public extern virtual int ReadCardByBhX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int CardBh, 
                        [System.Runtime.InteropServices.In()] int BhCou);
        
        /// <summary>
        /// Has the same three-int shape as ReadCardByBhX, with CardNm and NmCou in place of CardBh
        /// and BhCou. All three parameters are int, so a call meant for one compiles against the
        /// other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(203)]
        public extern virtual int ReadCardByNmX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int CardNm, 
                        [System.Runtime.InteropServices.In()] int NmCou);
        
        /// <summary>
        /// Its BX form at 262 follows the CSock, TimeO, ref byte order of the record calls, not the
        /// CSock, ref byte Cou, TimeO order of the other card BX calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(204)]
        public extern virtual int DelAllCardX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// C# names are case-sensitive: the BX form is spelled TimezonOptBX with a lowercase z.
        /// ReadZonX and ReadzonBX differ the same way, so a search for one spelling misses the
        /// other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(205)]
        public extern virtual int TimeZonOptX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int OptZon, 
                        [System.Runtime.InteropServices.In()] int ZonCou);
        
        /// <summary>
        /// Has the same CSock-plus-two-ints shape as the card reads. Its BX form appends an int
        /// OptZon, just as ReadCardByBhBX appends OptCard.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(206)]
        public extern virtual int ReadZonX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int ZonBh, 
                        [System.Runtime.InteropServices.In()] int ZonCou);
        
        /// <summary>
        /// CardOpt, TimeZonOpt, AppOpt and ReaderOpt share one layout. The X form takes CSock and
        /// two ints; the BX form puts ref byte Cou second and TimeO third, then the two ints, then
        /// one extra int last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(207)]
        public extern virtual int AppOptX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int OptApp, 
                        [System.Runtime.InteropServices.In()] int AppCou);
        
        /// <summary>
        /// Its BX form at 266 appends an int OptApp, mirroring ReadCardByBhBX, ReadzonBX and
        /// ReadReaderBX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(208)]
        public extern virtual int ReadAppX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int AppBh, 
                        [System.Runtime.InteropServices.In()] int AppCou);
        
        /// <summary>
        /// DispId 209, and 267 for its BX form: every X call from 201 to 215 maps to its BX form by
        /// adding 58, so 209 + 58 = 267.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(209)]
        public extern virtual int ReaderOptX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int OptReader, 
                        [System.Runtime.InteropServices.In()] int ReaderCou);
        
        /// <summary>
        /// No managed code checks these ints, so a zero or negative value is passed to the control
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(210)]
        public extern virtual int ReadReaderX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int ReaderBh, 
                        [System.Runtime.InteropServices.In()] int ReaderCou);
        
        /// <summary>
        /// Takes CSock and one int OptCs. Its BX form uses CSock, TimeO, OptCs and a trailing ref
        /// byte CsRet, so OptCs moves from second to third position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(211)]
        public extern virtual int CsOptX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int OptCs);
        
        /// <summary>
        /// Its BX form at 270 takes TimeO and OptCs as plain ints and, unlike CsOptBX, has no
        /// by-reference result. The int return is its only output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(212)]
        public extern virtual int ReadCsX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// The BX form is the only BX member that passes a by-reference ushort ConID, and it comes
        /// ahead of TimeO; a by-reference byte RecordUpRet follows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(213)]
        public extern virtual int TestConLinkX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// The BX form takes ConDateTime as a plain int with no by-reference argument, so the int
        /// return is the only value that comes back from either form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(214)]
        public extern virtual int GetConDateTimeX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// Dt is a 32-bit int passed by value. The BX form names the same slot ConDateTime and adds
        /// a by-reference byte DtSetRet last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(215)]
        public extern virtual int SetConDateTimeX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int Dt);
        
        /// <summary>
        /// DispId 217 skips 216, which belongs to the Visible property. The BX form at 274 adds a
        /// by-reference ushort SVer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(217)]
        public extern virtual int GetConSoftVerX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// The BX forms of this and the next two count calls use a by-reference uint, which holds 0
        /// to 4294967295. The X forms return a signed int whose maximum is 2147483647.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(218)]
        public extern virtual int GetMaxCardCouX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// DispId 222 sits among the plumbing IDs 220 to 225 rather than next to 218, so sorting
        /// members by DispId does not keep the count calls together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(222)]
        public extern virtual int GetCardCouX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// X and BX IDs are 242 and 277 here and 222 and 276 for GetCardCouX. Neither pair follows
        /// the +17 or +58 offsets, so these BX IDs cannot be worked out from their X IDs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(242)]
        public extern virtual int GetRecoCouX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// Takes only CSock, whereas GetConInfoX also takes an int IPInfo. The BX form at 278
        /// passes IpDa as a plain int with no by-reference result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(243)]
        public extern virtual int GetConIPInfoX([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// IpDa is a single 32-bit int. The BX form adds TimeO before it and a by-reference byte
        /// ErrRet after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(244)]
        public extern virtual int SetConIPInfoX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int IpDa);
        
        /// <summary>
        /// WData is an int while WCou and Wmust are bytes, so neither byte can carry a value above
        /// 255; (byte)256 is 0 in an unchecked context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(245)]
        public extern virtual int WriteConComX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int WData, 
                        [System.Runtime.InteropServices.In()] byte WCou, 
                        [System.Runtime.InteropServices.In()] byte Wmust);
        
        /// <summary>
        /// Three parameters are by reference, so the caller must pass assignable variables of
        /// exactly byte, ushort and byte, not literals or properties. Peekcmdtype is a plain byte,
        /// and there is no BX form or TimeO.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(246)]
        public extern virtual int PeekConDataTypeX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] ref ushort ConID, 
                        [System.Runtime.InteropServices.In()] ref byte cmdtype, 
                        [System.Runtime.InteropServices.In()] byte Peekcmdtype);
        
        /// <summary>
        /// Here ConID is a ref short, while PeekConDataTypeX and TestConLinkBX take a ref ushort. A
        /// ref argument must match its parameter type exactly, so one variable cannot serve both
        /// calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(247)]
        public extern virtual int GetConDataX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] ref short ConID, 
                        [System.Runtime.InteropServices.In()] byte cmdtype, 
                        [System.Runtime.InteropServices.In()] int PData);
        
        /// <summary>
        /// First of the contiguous BX block, DispIds 248 to 280, which holds 280 - 248 + 1 = 33
        /// members, each with an X form declared earlier. Cou is by reference and comes before
        /// TimeO.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(248)]
        public extern virtual int ReadNextRecordBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int PReco);

        /// <summary>
        /// Has the same signature as ReadNextRecordBX, so only the member name picks DispId 248 or
        /// 249.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(249)]
        public extern virtual int ReadRecordBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int PReco);
        
        /// <summary>
        /// From here to DelAllRecordBX the order is CSock, TimeO, then the ref byte. Compared with
        /// the two record-read BX calls above, Cou is gone and TimeO moves from third to second.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(250)]
        public extern virtual int EnterUpRecordBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] ref byte EnRet);
        
        /// <summary>
        /// CancelRet is passed by reference, so the argument must be a byte variable; a literal or
        /// a property cannot be passed with ref in C#.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(251)]
        public extern virtual int CancelUpRecordBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] ref byte CancelRet);

        /// <summary>
        /// DispId 252 = 235 + 17, the offset shared by every BX form from 248 to 258.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(252)]
        public extern virtual int SetAutoUpRecordBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] ref byte AutoupRet);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(253)]
        public extern virtual int SetGetUpRecordBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] ref byte GetupRet);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(254)]
        public extern virtual int DelAllRecordBX(
                        [System.Runtime.InteropServices.In()] int CSock,
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] ref byte DelRet);
        
        /// <summary>
        /// Inserting TimeO second pushes Rly to third and optime to fourth, and a by-reference byte
        /// OpenRet is appended. Rly keeps the 0 to 255 range of the X form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(255)]
        public extern virtual int OpenRlyByBhBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] byte Rly, 
                        [System.Runtime.InteropServices.In()] short optime, 
                        [System.Runtime.InteropServices.In()] ref byte OpenRet);
        
        /// <summary>
        /// Same as OpenRlyByBhBX without optime, with the by-reference result named CloseRet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(256)]
        public extern virtual int CloseRlyByBhBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] byte Rly, 
                        [System.Runtime.InteropServices.In()] ref byte CloseRet);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(257)]
        public extern virtual int OpenRlyByRdBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] byte RdBh, 
                        [System.Runtime.InteropServices.In()] ref byte OpenRet);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(258)]
        public extern virtual int CloseRlyByRdBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] byte RdBh, 
                        [System.Runtime.InteropServices.In()] ref byte CloseRet);
        
        /// <summary>
        /// The last parameter, DcmodiRet, is a by-value int rather than a ref byte, so the control
        /// receives its value but cannot change the caller's variable through it. Only Cou is by
        /// reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(259)]
        public extern virtual int CardOptBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int OptCard, 
                        [System.Runtime.InteropServices.In()] int CardCou, 
                        [System.Runtime.InteropServices.In()] int DcmodiRet);
        
        /// <summary>
        /// The arguments run CSock, ref Cou, TimeO, CardBh, BhCou, OptCard. The four values after
        /// Cou are all int, so the compiler cannot catch them passed in the wrong order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(260)]
        public extern virtual int ReadCardByBhBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int CardBh, 
                        [System.Runtime.InteropServices.In()] int BhCou, 
                        [System.Runtime.InteropServices.In()] int OptCard);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(261)]
        public extern virtual int ReadCardByNmBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int CardNm, 
                        [System.Runtime.InteropServices.In()] int NmCou, 
                        [System.Runtime.InteropServices.In()] int OptCard);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(262)]
        public extern virtual int DelAllCardBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] ref byte DelRet);
        
        /// <summary>
        /// Spelled with a lowercase z, unlike TimeZonOptX. ZonmodiRet, like DcmodiRet, is a
        /// by-value int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(263)]
        public extern virtual int TimezonOptBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int OptZon, 
                        [System.Runtime.InteropServices.In()] int ZonCou, 
                        [System.Runtime.InteropServices.In()] int ZonmodiRet);
        
        /// <summary>
        /// Also lowercase z. OptZon is appended last, the same position OptCard takes in the card
        /// reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(264)]
        public extern virtual int ReadzonBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int ZonBh, 
                        [System.Runtime.InteropServices.In()] int ZonCou, 
                        [System.Runtime.InteropServices.In()] int OptZon);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(265)]
        public extern virtual int AppOptBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int OptApp, 
                        [System.Runtime.InteropServices.In()] int AppCou, 
                        [System.Runtime.InteropServices.In()] int AppmodiRet);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(266)]
        public extern virtual int ReadAppBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int AppBh, 
                        [System.Runtime.InteropServices.In()] int AppCou, 
                        [System.Runtime.InteropServices.In()] int OptApp);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(267)]
        public extern virtual int ReaderOptBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int OptReader, 
                        [System.Runtime.InteropServices.In()] int ReaderCou, 
                        [System.Runtime.InteropServices.In()] int ReadermodiRet);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(268)]
        public extern virtual int ReadReaderBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref byte Cou, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int ReaderBh, 
                        [System.Runtime.InteropServices.In()] int ReaderCou, 
                        [System.Runtime.InteropServices.In()] int OptReader);
        
        /// <summary>
        /// The result here is a trailing ref byte CsRet with no Cou, so this call follows the
        /// record-call layout rather than that of the other Opt BX calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(269)]
        public extern virtual int CsOptBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int OptCs, 
                        [System.Runtime.InteropServices.In()] ref byte CsRet);

        /// <summary>
        /// One of three BX forms, with GetConDateTimeBX and GetConIPInfoBX, that have no
        /// by-reference parameter, so the int return is the only value that comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(270)]
        public extern virtual int ReadCsBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int OptCs);
        
        /// <summary>
        /// ConID comes before TimeO here, the reverse of most BX calls. Both by-reference arguments
        /// must be variables of the exact declared types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(271)]
        public extern virtual int TestConLinkBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ref ushort ConID, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] ref byte RecordUpRet);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(272)]
        public extern virtual int GetConDateTimeBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int ConDateTime);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(273)]
        public extern virtual int SetConDateTimeBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int ConDateTime, 
                        [System.Runtime.InteropServices.In()] ref byte DtSetRet);
        
        /// <summary>
        /// SVer is a ref ushort, matching the ushort that GetSDKVerX returns, whereas
        /// GetConSoftVerX returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(274)]
        public extern virtual int GetConSoftVerBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] ref ushort SVer);
        
        /// <summary>
        /// MaxCardCou is a ref uint, so copying it into an int needs an explicit cast. A value
        /// above 2147483647, such as 3000000000, becomes -1294967296 in an unchecked context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(275)]
        public extern virtual int GetMaxCardCouBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] ref uint MaxCardCou);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(276)]
        public extern virtual int GetCardCouBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] ref uint CardCou);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(277)]
        public extern virtual int GetRecoCouBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] ref uint RecoCou);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(278)]
        public extern virtual int GetConIPInfoBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int IpDa);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(279)]
        public extern virtual int SetConIPInfoBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int IpDa, 
                        [System.Runtime.InteropServices.In()] ref byte ErrRet);
        
        /// <summary>
        /// Takes the same WData, WCou and Wmust as the X form, with TimeO inserted after CSock and
        /// a ref byte WriteRet appended. Both byte arguments keep the 0 to 255 limit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(280)]
        public extern virtual int WriteConComBX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int TimeO, 
                        [System.Runtime.InteropServices.In()] int WData, 
                        [System.Runtime.InteropServices.In()] byte WCou, 
                        [System.Runtime.InteropServices.In()] byte Wmust, 
                        [System.Runtime.InteropServices.In()] ref byte WriteRet);
        
        /// <summary>
        /// tmbrate is a ushort, so values above 65535 cannot be passed: 115200 needs an explicit
        /// cast and wraps to 49664 in an unchecked context. The other three settings are bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(281)]
        public extern virtual int SetConComCSX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] ushort tmbrate, 
                        [System.Runtime.InteropServices.In()] byte tmparity, 
                        [System.Runtime.InteropServices.In()] byte tmbits, 
                        [System.Runtime.InteropServices.In()] byte tmstops);

        /// <summary>
        /// Five ushort arguments follow the int prndata. Because they share one type, the compiler
        /// cannot catch wzindx, dtindx, xhindx, tmindx and Cou passed in the wrong order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(282)]
        public extern virtual int SetConPrnDataX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int prndata, 
                        [System.Runtime.InteropServices.In()] ushort wzindx, 
                        [System.Runtime.InteropServices.In()] ushort dtindx, 
                        [System.Runtime.InteropServices.In()] ushort xhindx, 
                        [System.Runtime.InteropServices.In()] ushort tmindx, 
                        [System.Runtime.InteropServices.In()] ushort Cou);
        
        /// <summary>
        /// The only CSock-taking method whose name lacks the trailing X, so a search for the X
        /// suffix will not find it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(283)]
        public extern virtual int GetConIP([System.Runtime.InteropServices.In()] int CSock);
        
        /// <summary>
        /// Holds the highest DispId, 284. secxh and WCou are bytes limited to 0 to 255, while nm
        /// and WData are ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(284)]
        public extern virtual int WriteConSecX(
                        [System.Runtime.InteropServices.In()] int CSock, 
                        [System.Runtime.InteropServices.In()] int nm, 
                        [System.Runtime.InteropServices.In()] byte secxh, 
                        [System.Runtime.InteropServices.In()] int WData, 
                        [System.Runtime.InteropServices.In()] byte WCou);

        /// <summary>
        /// DispId -518 is the standard OLE ID for a caption, so containers can find it by ID. The
        /// string crosses to COM as a BSTR by default.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-518)]
        public extern virtual string Caption { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispId -501 is the standard OLE ID for a background colour, despite the plain name
        /// Color. The value is carried as an unsigned 32-bit integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-501)]
        public extern virtual uint Color { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispId -514 is the standard OLE ID for Enabled. As with the bool methods, the default
        /// COM marshaling of bool is VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-514)]
        public extern virtual bool Enabled { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Uses the custom DispId 216 rather than a standard negative ID, which is why the method
        /// IDs skip from 215 to 217.
        /// </summary>
        [System.Runtime.InteropServices.DispId(216)]
        public extern virtual bool Visible { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Get-only: there is no setter, so assigning to it is a compile error.
        /// </summary>
        [System.Runtime.InteropServices.DispId(219)]
        public extern virtual int VisibleDockClientCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// None of the eight events has a managed add or remove body; the runtime supplies them.
        /// The class's ComSourceInterfaces attribute names IFSYACS32XEvents as the source they
        /// attach to, and its string ends in two NULs, the format of a name list with a single
        /// entry.
        /// </summary>
        public extern virtual event IFSYACS32XEvents_OnClickEventHandler OnClick;
        public extern virtual event IFSYACS32XEvents_OnSYACSConnectEventHandler OnSYACSConnect;
        public extern virtual event IFSYACS32XEvents_OnSYACSDisConnectEventHandler OnSYACSDisConnect;
        public extern virtual event IFSYACS32XEvents_OnSYACSUpRecordEventHandler OnSYACSUpRecord;
        public extern virtual event IFSYACS32XEvents_OnSYACSUpComEventHandler OnSYACSUpCom;
        public extern virtual event IFSYACS32XEvents_OnSYACSOtherCMDEventHandler OnSYACSOtherCMD;
        public extern virtual event IFSYACS32XEvents_OnSYACSUpSignEventHandler OnSYACSUpSign;
        public extern virtual event IFSYACS32XEvents_OnSYACSWriteSecEventHandler OnSYACSWriteSec;
    }
}
