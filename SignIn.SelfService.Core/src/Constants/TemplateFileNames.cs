/*
 * Builds the HTML file names of the self-service screens. Three names are fixed: the view
 * container, the edit container and the start page. The rest append ".HTML".ToLower() to the
 * string form of a TemplateType value, which lowers only the extension, so a value whose string
 * form is X gives "X.html" and the name part keeps its case. These are static readonly fields
 * rather than const because they are computed.
 */
using SignIn.Entity.SelfServiceMachine;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SignIn.SelfService.Core.Constants
{
    /// <summary>
    /// 模板文件名常量
    /// </summary>
    public static class TemplateFileNames
    {
        /// <summary>
        /// 在线查看容器模板Html文件名
        /// </summary>
        public static readonly string HtmlViewContainerTemplateName = "SelfServiceViewContainer.html";
        /// <summary>
        /// 在线编辑容器模板Html文件名
        /// </summary>
        public static readonly string HtmlEditContainerTemplateName = "SelfServiceEditContainer.html";
        /// <summary>
        /// 启动屏幕
        /// </summary>
        public static readonly string StartupScreen = "start.html";

        /// <summary>
        /// 待机屏幕
        /// </summary>
        public static readonly string StandbyScreen = TemplateType.StandbyTemplate1 + ".HTML".ToLower(); 
        
        /// <summary>
        /// 首页模板
        /// </summary>
        public static readonly string WelcomeScreen = TemplateType.HomePageTemplate1 + ".HTML".ToLower();         
        /// <summary>
        /// 注册首页模板
        /// </summary>
        public static readonly string RegistScreen = TemplateType.SignInEditWelcomeTemplate1 + ".HTML".ToLower(); 

        /// <summary>
        /// 领取纪念品模板
        /// </summary>
        public static readonly string PrintCardIndexScreen = TemplateType.PrintCardIndexTemplate1 + ".HTML".ToLower();
        /// <summary>
        /// 领取纪念品操作模板
        /// </summary>
        public static readonly string PrintCardOperationScreen = TemplateType.PrintCardOperatingTemplate1 + ".HTML".ToLower();
        /// <summary>
        /// 领取纪念品确认模板
        /// </summary>
        public static readonly string PrintCardConfirmScreen = TemplateType.PrintCardConfirmTemplate1 + ".HTML".ToLower();

       
        /// <summary>
        /// 自助签到模板
        /// </summary>
        public static readonly string SignInIndexScreen = TemplateType.SelfSignInIndexTemplate1 + ".HTML".ToLower();
        /// <summary>
        /// 自助签到操作
        /// </summary>
        public static readonly string SignInOperationScreen = TemplateType.SelfSignInConfirmTemplate1 + ".HTML".ToLower();
      
        /// <summary>
        /// 自助签到结果
        /// </summary>
        public static readonly string SignInResultScreen = TemplateType.SelfSignInResultTemplate1 + ".HTML".ToLower();

       

        /// <summary>
        /// Holds the welcome, register, print-card index and operation, and sign-in index and
        /// operation names. Standby, start, print-card confirm and sign-in result are not in it. It
        /// must stay below the fields it reads, since static fields initialize in text order and an
        /// earlier position would store nulls.
        /// </summary>
        public static readonly ReadOnlyCollection<string> AllTemplateNames = new ReadOnlyCollection<string>(new List<string> {
            WelcomeScreen,RegistScreen,PrintCardIndexScreen,PrintCardOperationScreen,SignInIndexScreen,SignInOperationScreen
        });
        
       

    }
}
