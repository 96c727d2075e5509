/*
 * Declares the managed view of a COM dual interface, identified by the Guid, through which .NET
 * code calls a component's methods and properties. Standard control members (Caption, Color,
 * Enabled, Visible, AboutBox, bidirectional-text queries) sit beside many operations that take a
 * CSock value as their first argument. Many of these come in pairs: an X form, and a BX form that
 * adds a TimeO argument and often returns a result through a ref parameter. The interface holds no
 * state of its own, so any required call order is set by the component.
 */
namespace RALRIVEL
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means the runtime supplies no implementation; calls are forwarded through a
    /// runtime-callable wrapper to the COM object, and QueryInterface for this interface succeeds
    /// only if the Guid matches the component's IID.
    /// </summary>
    [ComImport()]
    [Guid("FCA08677-BD56-4D4F-ABA1-553150559A7D")]
    [TypeLibType(4160)]
    public interface IFSYACS32X
    {
        /// <summary>
        /// Declaration order defines the vtable slots used on early-bound calls, while DispIds
        /// matter only for late binding; DispIds here go 220, 221, 223… then 201…, so sorting
        /// members by DispId or inserting one would shift slots and send calls to the wrong method.
        /// </summary>
        [DispId(220)]
        int DrawTextBiDiModeFlagsReadingOnly();
        [DispId(221)]
        void InitiateAction();
        [DispId(223)]
        bool UseRightToLeftReading();
        [DispId(224)]
        bool UseRightToLeftScrollBar();
        [DispId(225)]
        void SetSubComponent([In()] bool IsSubComponent);
        /// <summary>
        /// -552 is the standard DISPID_ABOUTBOX.
        /// </summary>
        [DispId(-552)]
        void AboutBox();
        /// <summary>
        /// Unlike most members, this takes no CSock, and GetSDKVerX below takes no argument and
        /// returns a ushort.
        /// </summary>
        [DispId(226)]
        int LoadFCPSDKX([In()] int LPort);
        [DispId(227)]
        ushort GetSDKVerX();
        /// <summary>
        /// From here the X members take CSock first and return an int whose meaning is set by the
        /// component.
        /// </summary>
        [DispId(228)]
        int GetConInfoX([In()] int CSock, [In()] int IPInfo);
        [DispId(229)]
        int CloseConLinkX([In()] int CSock);
        [DispId(230)]
        int ResetConX([In()] int CSock);
        [DispId(231)]
        int ReadNextRecordX([In()] int CSock);
        [DispId(232)]
        int ReadRecordX([In()] int CSock);
        [DispId(233)]
        int EnterUpRecordX([In()] int CSock);
        [DispId(234)]
        int CancelUpRecordX([In()] int CSock);
        [DispId(235)]
        int SetAutoUpRecordX([In()] int CSock);
        [DispId(236)]
        int SetGetUpRecordX([In()] int CSock);
        [DispId(237)]
        int DelAllRecordX([In()] int CSock);
        /// <summary>
        /// The BX counterpart (DispId 255) puts TimeO before Rly and optime and adds ref OpenRet.
        /// </summary>
        [DispId(238)]
        int OpenRlyByBhX([In()] int CSock, [In()] byte Rly, [In()] short optime);
        [DispId(239)]
        int CloseRlyByBhX([In()] int CSock, [In()] byte Rly);
        [DispId(240)]
        int OpenRlyByRdX([In()] int CSock, [In()] byte RdBh);
        [DispId(241)]
        int CloseRlyByRdX([In()] int CSock, [In()] byte RdBh);
        /// <summary>
        /// In each Opt method an operation argument is followed by a count, and in each Read method
        /// a starting value is followed by a count.
        /// </summary>
        [DispId(201)]
        int CardOptX([In()] int CSock, [In()] int OptCard, [In()] int CardCou);
        [DispId(202)]
        int ReadCardByBhX([In()] int CSock, [In()] int CardBh, [In()] int BhCou);
        [DispId(203)]
        int ReadCardByNmX([In()] int CSock, [In()] int CardNm, [In()] int NmCou);
        [DispId(204)]
        int DelAllCardX([In()] int CSock);
        [DispId(205)]
        int TimeZonOptX([In()] int CSock, [In()] int OptZon, [In()] int ZonCou);
        [DispId(206)]
        int ReadZonX([In()] int CSock, [In()] int ZonBh, [In()] int ZonCou);
        [DispId(207)]
        int AppOptX([In()] int CSock, [In()] int OptApp, [In()] int AppCou);
        [DispId(208)]
        int ReadAppX([In()] int CSock, [In()] int AppBh, [In()] int AppCou);
        [DispId(209)]
        int ReaderOptX([In()] int CSock, [In()] int OptReader, [In()] int ReaderCou);
        [DispId(210)]
        int ReadReaderX([In()] int CSock, [In()] int ReaderBh, [In()] int ReaderCou);
        [DispId(211)]
        int CsOptX([In()] int CSock, [In()] int OptCs);
        [DispId(212)]
        int ReadCsX([In()] int CSock);
        [DispId(213)]
        int TestConLinkX([In()] int CSock);
        [DispId(214)]
        int GetConDateTimeX([In()] int CSock);
        [DispId(215)]
        int SetConDateTimeX([In()] int CSock, [In()] int Dt);
        /// <summary>
        /// These properties use standard DISPIDs (-518 caption, -501 back color, -514 enabled),
        /// while Visible uses 216; each occupies its accessor slots at this point in the vtable, so
        /// it must stay between the DispId 215 and 217 members.
        /// </summary>
        [DispId(-518)]
        string Caption { get; set; }
        [DispId(-501)]
        uint Color { get; set; }
        [DispId(-514)]
        bool Enabled { get; set; }
        [DispId(216)]
        bool Visible { get; set; }
        /// <summary>
        /// Read-only, so it has only a getter slot.
        /// </summary>
        [DispId(219)]
        int VisibleDockClientCount { get; }
        [DispId(217)]
        int GetConSoftVerX([In()] int CSock);
        [DispId(218)]
        int GetMaxCardCouX([In()] int CSock);
        [DispId(222)]
        int GetCardCouX([In()] int CSock);
        [DispId(242)]
        int GetRecoCouX([In()] int CSock);
        [DispId(243)]
        int GetConIPInfoX([In()] int CSock);
        [DispId(244)]
        int SetConIPInfoX([In()] int CSock, [In()] int IpDa);
        [DispId(245)]
        int WriteConComX([In()] int CSock, [In()] int WData, [In()] byte WCou, [In()] byte Wmust);
        /// <summary>
        /// ConID is a ref ushort here but a ref short in GetConDataX, so a caller passing one
        /// variable to both must convert between the two types; Peekcmdtype goes by value while
        /// cmdtype is by ref.
        /// </summary>
        [DispId(246)]
        int PeekConDataTypeX([In()] int CSock, [In()] ref byte Cou, [In()] ref ushort ConID, [In()] ref byte cmdtype, [In()] byte Peekcmdtype);
        [DispId(247)]
        int GetConDataX([In()] int CSock, [In()] ref byte Cou, [In()] ref short ConID, [In()] byte cmdtype, [In()] int PData);
        /// <summary>
        /// In the BX forms with a ref Cou, that parameter comes right after CSock and TimeO follows
        /// it; in the others TimeO comes right after CSock.
        /// </summary>
        [DispId(248)]
        int ReadNextRecordBX([In()] int CSock, [In()] ref byte Cou, [In()] int TimeO, [In()] int PReco);
        [DispId(249)]
        int ReadRecordBX([In()] int CSock, [In()] ref byte Cou, [In()] int TimeO, [In()] int PReco);
        [DispId(250)]
        int EnterUpRecordBX([In()] int CSock, [In()] int TimeO, [In()] ref byte EnRet);
        [DispId(251)]
        int CancelUpRecordBX([In()] int CSock, [In()] int TimeO, [In()] ref byte CancelRet);
        [DispId(252)]
        int SetAutoUpRecordBX([In()] int CSock, [In()] int TimeO, [In()] ref byte AutoupRet);
        [DispId(253)]
        int SetGetUpRecordBX([In()] int CSock, [In()] int TimeO, [In()] ref byte GetupRet);
        [DispId(254)]
        int DelAllRecordBX([In()] int CSock, [In()] int TimeO, [In()] ref byte DelRet);
        [DispId(255)]
        int OpenRlyByBhBX([In()] int CSock, [In()] int TimeO, [In()] byte Rly, [In()] short optime, [In()] ref byte OpenRet);
        [DispId(256)]
        int CloseRlyByBhBX([In()] int CSock, [In()] int TimeO, [In()] byte Rly, [In()] ref byte CloseRet);
        [DispId(257)]
        int OpenRlyByRdBX([In()] int CSock, [In()] int TimeO, [In()] byte RdBh, [In()] ref byte OpenRet);
        [DispId(258)]
        int CloseRlyByRdBX([In()] int CSock, [In()] int TimeO, [In()] byte RdBh, [In()] ref byte CloseRet);
        /// <summary>
        /// The last argument is an int passed by value, so the component cannot write back through
        /// it; ZonmodiRet, AppmodiRet and ReadermodiRet below are the same.
        /// </summary>
        [DispId(259)]
        int CardOptBX([In()] int CSock, [In()] ref byte Cou, [In()] int TimeO, [In()] int OptCard, [In()] int CardCou, [In()] int DcmodiRet);
        [DispId(260)]
        int ReadCardByBhBX([In()] int CSock, [In()] ref byte Cou, [In()] int TimeO, [In()] int CardBh, [In()] int BhCou, [In()] int OptCard);
        [DispId(261)]
        int ReadCardByNmBX([In()] int CSock, [In()] ref byte Cou, [In()] int TimeO, [In()] int CardNm, [In()] int NmCou, [In()] int OptCard);
        [DispId(262)]
        int DelAllCardBX([In()] int CSock, [In()] int TimeO, [In()] ref byte DelRet);
        [DispId(263)]
        int TimezonOptBX([In()] int CSock, [In()] ref byte Cou, [In()] int TimeO, [In()] int OptZon, [In()] int ZonCou, [In()] int ZonmodiRet);
        [DispId(264)]
        int ReadzonBX([In()] int CSock, [In()] ref byte Cou, [In()] int TimeO, [In()] int ZonBh, [In()] int ZonCou, [In()] int OptZon);
        [DispId(265)]
        int AppOptBX([In()] int CSock, [In()] ref byte Cou, [In()] int TimeO, [In()] int OptApp, [In()] int AppCou, [In()] int AppmodiRet);
        [DispId(266)]
        int ReadAppBX([In()] int CSock, [In()] ref byte Cou, [In()] int TimeO, [In()] int AppBh, [In()] int AppCou, [In()] int OptApp);
        [DispId(267)]
        int ReaderOptBX([In()] int CSock, [In()] ref byte Cou, [In()] int TimeO, [In()] int OptReader, [In()] int ReaderCou, [In()] int ReadermodiRet);
        [DispId(268)]
        int ReadReaderBX([In()] int CSock, [In()] ref byte Cou, [In()] int TimeO, [In()] int ReaderBh, [In()] int ReaderCou, [In()] int OptReader);
        [DispId(269)]
        int CsOptBX([In()] int CSock, [In()] int TimeO, [In()] int OptCs, [In()] ref byte CsRet);
        [DispId(270)]
        int ReadCsBX([In()] int CSock, [In()] int TimeO, [In()] int OptCs);
        /// <summary>
        /// Both ConID and RecordUpRet are by ref, so this call can return two values besides its
        /// int result.
        /// </summary>
        [DispId(271)]
        int TestConLinkBX([In()] int CSock, [In()] ref ushort ConID, [In()] int TimeO, [In()] ref byte RecordUpRet);
        [DispId(272)]
        int GetConDateTimeBX([In()] int CSock, [In()] int TimeO, [In()] int ConDateTime);
        [DispId(273)]
        int SetConDateTimeBX([In()] int CSock, [In()] int TimeO, [In()] int ConDateTime, [In()] ref byte DtSetRet);
        /// <summary>
        /// This and the three count getters below write their value through a ref parameter (ushort
        /// here, uint for the counts).
        /// </summary>
        [DispId(274)]
        int GetConSoftVerBX([In()] int CSock, [In()] int TimeO, [In()] ref ushort SVer);
        [DispId(275)]
        int GetMaxCardCouBX([In()] int CSock, [In()] int TimeO, [In()] ref uint MaxCardCou);
        [DispId(276)]
        int GetCardCouBX([In()] int CSock, [In()] int TimeO, [In()] ref uint CardCou);
        [DispId(277)]
        int GetRecoCouBX([In()] int CSock, [In()] int TimeO, [In()] ref uint RecoCou);
        [DispId(278)]
        int GetConIPInfoBX([In()] int CSock, [In()] int TimeO, [In()] int IpDa);
        [DispId(279)]
        int SetConIPInfoBX([In()] int CSock, [In()] int TimeO, [In()] int IpDa, [In()] ref byte ErrRet);
        [DispId(280)]
        int WriteConComBX([In()] int CSock, [In()] int TimeO, [In()] int WData, [In()] byte WCou, [In()] byte Wmust, [In()] ref byte WriteRet);
        /// <summary>
        /// Takes no TimeO and has no BX form; all four settings go by value.
        /// </summary>
        [DispId(281)]
        int SetConComCSX([In()] int CSock, [In()] ushort tmbrate, [In()] byte tmparity, [In()] byte tmbits, [In()] byte tmstops);
        [DispId(282)]
        int SetConPrnDataX([In()] int CSock, [In()] int prndata, [In()] ushort wzindx, [In()] ushort dtindx, [In()] ushort xhindx, [In()] ushort tmindx, [In()] ushort Cou);
        /// <summary>
        /// Breaks the X naming pattern but, like GetConIPInfoX, takes only CSock and returns an
        /// int.
        /// </summary>
        [DispId(283)]
        int GetConIP([In()] int CSock);
        /// <summary>
        /// Has no BX form in this interface; secxh is a byte, and WCou is a byte as in
        /// WriteConComX.
        /// </summary>
        [DispId(284)]
        int WriteConSecX([In()] int CSock, [In()] int nm, [In()] byte secxh, [In()] int WData, [In()] byte WCou);
    }
}
