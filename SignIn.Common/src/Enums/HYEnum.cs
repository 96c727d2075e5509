namespace SignIn.Common.Enums
{
    /// <summary>
    /// The business enums of events, joins and spots, nested in one class. Values are stored and
    /// sent as numbers. The parts of the program name one value in several spellings; those names
    /// are aliases of one value. Where a name carries a number (S4_, A2_) that is its value.
    /// </summary>
    public static class HYEnum
    {
        /// <summary>Review state of a join; Normal (approved) is the default.</summary>
        public enum JoinStatus
        {
            Normal = 0, Confirm = Normal, Accepted = Normal, Allow = Normal, Enable = Normal, Available = Normal,
            Joined = Normal, Success = Normal, 审核 = Normal,
            Wait = 1,
            Refuse = 2,
            Cancel = 3,
            Delete = 4,
        }

        /// <summary>Kind of a join field, deciding its editor, display and export format.</summary>
        public enum EventCustomFieldType
        {
            Text = 0, SingleTextBox = Text, TextBox = Text, String = Text, EditText = Text, Field_Text = Text, Normal = Text,
            单行文本框 = Text, 单行文本 = Text,
            BigText = 1, Field_TextArea = BigText, Multi = BigText, 多行文本框 = BigText,
            Radio = 2, RadioBox = Radio, SingleSelect = Radio, Select = Radio,
            ComboBox = 3,
            CascadingComboBox = 4,
            MultiSelect = 5, Multiselect = MultiSelect, MulitSelect = MultiSelect, Check = MultiSelect, CheckBoxComboBox = MultiSelect,
            Date = 6, DDate = Date, Yyyymmdd = Date,
            Time = 7, Hhmmss = Time, Timespan = Time,
            DateTime = 8, DateAndTime = DateTime, DateTimeRange = DateTime,
            Int = 9, Number = Int, NumberBox = Int,
            Decimal = 10, Money = Decimal,
            JoinTimes = 11,
            Boolean = 12, Bool = Boolean, BoolValue = Boolean, YesOrNo = Boolean, Switch = Boolean, 是非选项 = Boolean,
            ImageUploader = 13, Image = ImageUploader,
            SignImageShow = 14,
            Label = 15,
            UserControl = 16,
            DigitalLetter = 17,
            JoinCateType = 18,
            MarketChannel = 19,
        }

        /// <summary>
        /// Kind of a spot (sign-in point). The spot lists of the program group spots into
        /// registration, sub-meeting, room and pick-up spots; each group's names share a value.
        /// </summary>
        public enum ScanSpotType
        {
            None = 0,
            // General (SpotModel's registration-spot query and allowed-list check) and Registration are check-in spots too.
            SignIn = 1, Signin = SignIn, SignInSpot = SignIn, CheckinSpot = SignIn, Regist = SignIn, Registe = SignIn,
            RegisterSpot = SignIn, NormalSign = SignIn, Common = SignIn, General = SignIn, Registration = SignIn,
            IntoMeeting = 2, CountEvent = IntoMeeting, ChildSpot = IntoMeeting, MiniMeeting = IntoMeeting,
            VIPCount = 3, ChildSpotZone = VIPCount,
            S4_门禁签到点 = 4,
            // The room spot (分房签到点): the 分房 tabs list and create it, and the check-in success view offers
            // 分配房间 for it under the S6 name.
            S6_充值续费点 = 6, Accommodation = S6_充值续费点, HotelAdministration = Accommodation, StayRoom = Accommodation,
            PickUp = 7, Pickup = PickUp, PickUpSpot = PickUp,
            Scan = 8,
            ScanDocument = 9,
            ServerMeal = 10,
            Visitor = 11,
            Restricted = 12,
            QueueSpot = 13,
            FullPartSpot = 14,
            InOut = 15,
            Check = 16,
            FullCheck = 17,
            Exit = 18,
            Return = 19,
            SignOut = 20,
            Authority = 21,
            ComeIn = 22,
            SpotCashier = 23,
            RecyleStemdwarf = 24,
            Receive = 25,
            IDCard = 26,
            FaceIdentify = 27,
            Face = 28,
            FaceToFace = 29,
            Custom = 30,
            Drawing = 32,
            RepeatAllowed = 33,
            SpotType_Complex = 35,
            Answer = 36,
            Vote = 37,
            ExternalRegSign = 38,
            签到屏签到点 = 39,
            高拍仪签到 = 40,
            扫码通道签到 = 41,
            人证核验签到 = 42,
            接口签到 = 43,
        }

        /// <summary>What a spot does after a successful sign-in (CLSpot.SpotAction holds the number).</summary>
        public enum ScanSpotActionType
        {
            A2_匹配胸牌 = 2, A3_打印胸卡 = 3, A4_刷入场券 = 4, A5_刷入会证 = 5, A6_匹配门禁信息 = 6,
        }

        /// <summary>Result of checking a join's photo with the face service.</summary>
        public enum FaceStatus
        {
            None = 0, Unused = None, 未校验 = None,
            Success = 1, Enabled = Success,
            DetectFailed = 2, NullOrMultipleFace = DetectFailed, 未识别到人脸 = DetectFailed, TakeFail = DetectFailed,
            Failed = 3,
            Unknown = 4, UnknownError = Unknown,
        }

        /// <summary>
        /// Which joins may sign in at a spot. The default (0, a spot that sets nothing) lets every join in;
        /// an exclusion needs a list of joins, which the spot editor refuses to save empty.
        /// </summary>
        public enum SpotUsersType
        {
            AllJoins = 0, All = AllJoins,
            JoinUsers = 1, IncludeUsers = JoinUsers, Specified = JoinUsers, Some = JoinUsers, AllowSelected = JoinUsers, Single = JoinUsers,
            ConditionCode = 2, ByCondition = ConditionCode, Condition = ConditionCode, Conditions = ConditionCode, AllowByCondition = ConditionCode,
            Exclude = 3, ExcludeUsers = Exclude, Except = Exclude, NotSome = Exclude, AddHivanUserWithOutSelected = Exclude,
        }

        public enum PackageChildsType
        {
            Face = 0, Recognition = 1,
        }

        public enum JoinFromSite
        {
            普通提交 = 0, MobilePad = 1,
        }

        /// <summary>The field a sign-in code was matched by.</summary>
        public enum Qd
        {
            SignInCode = 0, Code, Email, IdCardNo, Mobile, MobileEnd, Mobiles, Name, PersonId, QdBookingExhibition, QdScan,
            QdWechat, TrackingCode,
        }

        public enum PayTypeEnum
        {
            Cash = 0, OffLinePay = 1,
        }

        public enum PayType
        {
            Undefined = 0, CashPledge = 1,
        }

        public enum SpotType
        {
            PrintChestCard = 0,
        }

        public enum EventFromSite
        {
            Test = 0,
        }
    }
}
