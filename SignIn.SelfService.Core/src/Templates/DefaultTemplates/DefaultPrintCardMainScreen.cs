/*
 * Builds the default layouts for two print-card screens of the self-service machine: the main
 * screen and the confirmation screen shown before printing. Each CreateNew returns a new
 * ScreenView that is sized to the default screen size and has a background image. Its ItemList is
 * filled by calling each part's own CreateNew. For the operation screen, the tab-group body in
 * HtmlElementFactory.cs emits the non-tab parts in the order they are added here. The two methods
 * share no state, and every call builds new objects.
 */
using System.Collections.Generic;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Templates.DefaultTemplates.Parts;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates
{
    /// <summary>
    /// 打印机模式主屏幕
    /// </summary>
    internal class DefaultPrintCardMainScreen
    {
        /// <summary>
        /// Returns a new ScreenView with Template PrintCardMainScreen.
        /// HtmlElementFactory.GetHtmlBodyElement sends that template to its default body element,
        /// not to the tab or content-info body.
        /// </summary>
        public static ScreenView CreateNew()
        {
            ScreenView screen = new ScreenView();

            screen.Template = TemplateType.PrintCardMainScreen;
            screen.Width = DefaultConstants.DefaultScreenSize.Width;
            screen.Height = DefaultConstants.DefaultScreenSize.Height;
            // The background path is relative, so it resolves against wherever the generated HTML
            // page ends up.
            screen.BackgroundImage = "../../htmls/images/ico002.png";
            // ItemList must be assigned before any Add, and it starts empty so the screen holds
            // only the parts added below.
            screen.ItemList = new List<ScreenViewPart>();

            //活动标题
            var field_EventName = FieldEventTitle.CreateNew();
            screen.ItemList.Add(field_EventName);

            //当前日期
            var field_Date = PartDateTime.CreateNew();
            screen.ItemList.Add(field_Date);

            //天气
            var field_WeatherState = PartWeather.CreateNew();
            screen.ItemList.Add(field_WeatherState);

            //网络状态
            var field_NetWorkState = PartNetworkState.CreateNew();
            screen.ItemList.Add(field_NetWorkState);

            //打印
            var button_Print = ButtonGotoPrint.CreateNew();
            screen.ItemList.Add(button_Print);

            //注册
            var button_Register = ButtonGotoRegister.CreateNew();
            screen.ItemList.Add(button_Register);

            //客服热线-中文
            var field_CustServe_zh = CustomeFieldHotlineZh.CreateNew();
            screen.ItemList.Add(field_CustServe_zh);

            //客服热线-英文
            var field_CustServe_en = CustomeFieldHotlineEn.CreateNew();
            screen.ItemList.Add(field_CustServe_en);

            //版权
            var field_Footer = PartFooter.CreateNew();
            screen.ItemList.Add(field_Footer);

            //设备编号
            var field_PagerNum = PartPagerNum.CreateNew();
            screen.ItemList.Add(field_PagerNum);

            return screen;
        }
    }

    /// <summary>
    /// 打印服务模式-打印前确认页
    /// </summary>
    internal class DefaultPrintCardOperationScreen
    {
        /// <summary>
        /// Returns a new ScreenView with Template PrintCardOperationScreen, which
        /// GetHtmlBodyElement renders with TabGroupHtmlBodyElement.
        /// </summary>
        public static ScreenView CreateNew()
        {
            ScreenView screen = new ScreenView();

            screen.Template = TemplateType.PrintCardOperationScreen;
            screen.Width = DefaultConstants.DefaultScreenSize.Width;
            screen.Height = DefaultConstants.DefaultScreenSize.Height;
            screen.BackgroundImage = "../../htmls/images/ico002.png";
            screen.ItemList = new List<ScreenViewPart>();


            //活动标题
            var field_EventName = FieldEventTitle.CreateNew();
            screen.ItemList.Add(field_EventName);

            //当前日期
            var field_Date = PartDateTime.CreateNew();
            screen.ItemList.Add(field_Date);

            //天气
            var field_WeatherState = PartWeather.CreateNew();
            screen.ItemList.Add(field_WeatherState);

            //网络状态
            var field_NetWorkState = PartNetworkState.CreateNew();
            screen.ItemList.Add(field_NetWorkState);

            //倒计时
            var field_timer = PartTimer.CreateNew();
            // If this part's ItemName is GadgetCountdown, GetHtmlItemElement turns it into a
            // TimerCustomeFieldElement whatever its ItemType.
            screen.ItemList.Add(field_timer);

            //扫码
            var tab_ScanCode = TabScanCode.CreateNew();
            // When their ItemType is in HtmlElementTypes.TabParts, these two tabs are taken out of
            // the normal order and emitted together in one tab group after all other parts. Their
            // place in this list then only matters relative to each other.
            screen.ItemList.Add(tab_ScanCode);

            //输入卡号
            var tab_InputCode = TabInputCode.CreateNew();
            screen.ItemList.Add(tab_InputCode);

            //返回主页
            var btn_Back = PartGoHome.CreateNew();
            screen.ItemList.Add(btn_Back);

            var field_CustServe_zh = CustomeFieldHotlineZh.CreateNew();
            screen.ItemList.Add(field_CustServe_zh);

            var field_CustServe_en = CustomeFieldHotlineEn.CreateNew();
            screen.ItemList.Add(field_CustServe_en);

            //确认打印模态框
            var modal = ModalPrintConfirm.CreateNew();
            // When its ItemType is ModalPrintConfirm, the modal is rendered through
            // ContentInfoElement; any other type falls to the template-backed part element.
            screen.ItemList.Add(modal);

            //版权
            var field_Footer = PartFooter.CreateNew();
            screen.ItemList.Add(field_Footer);

            //设备编号
            var field_PagerNum = PartPagerNum.CreateNew();
            screen.ItemList.Add(field_PagerNum);

            return screen;
        }
    }
}
