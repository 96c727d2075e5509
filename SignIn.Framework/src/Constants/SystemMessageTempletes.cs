/*
 * Built-in message templates stored as title and body pairs in declaration order;
 * GetTempleteTitles lists the titles and GetTemplete returns the body for a title.
 */
using System.Collections.Generic;
using System.Linq;
using SignIn.Framework.Resource;

namespace SignIn.Framework.Constants
{
    public static class SystemMessageTempletes
    {
        /// <summary>
        /// An array of pairs keeps the declared order. The first five titles pass through
        /// SR.GetResource at type initialization and the last two are literals, so GetTemplete
        /// needs the exact stored text. The {姓名} marker is not a numeric format item, so
        /// string.Format on a body throws FormatException; substitute it by text replacement.
        /// </summary>
        private static readonly KeyValuePair<string, string>[] Templetes =
        {
            new KeyValuePair<string, string>(SR.GetResource("会前提醒"), "【beldavel】{姓名}您好！欢迎您参加中国××大会，本次大会将于11月22日在北京×××酒店召开，我们将在8:30-9:00开始签到，期待您的光临！为了节约您的签到时间，请您抵达签到台时提前打开您的手机，出示签到二维码。温馨提示：北京是“首堵”，建议您合理规划时间、绿色出行。XX大会会务组敬上。"),
            new KeyValuePair<string, string>(SR.GetResource("天气提醒"), "【beldavel】{姓名}您好！欢迎您参加××大会，本次大会将于明天即11月22日在北京召开，明天的天气情况：晴；温度：1-9摄氏度。后天：晴转多云；温度：1-7摄氏度。天气寒冷，请注意保暖。祝您参会愉快！XX大会会务组敬上。"),
            new KeyValuePair<string, string>(SR.GetResource("接送机安排"), "【beldavel】{姓名}您好！感谢参加XX大会。以下是本次会议的接机/车安排。机场至酒店：21日上午10：00；中午13：00；下午16：00；晚上：19：00。火车站至酒店：21日中午12：00；下午16：00。接机/车联系人：××；电话：136××××8899。XX大会会务组敬上。"),
            new KeyValuePair<string, string>(SR.GetResource("午餐提醒"), "【beldavel】{姓名}您好！感谢您参加中国××大会！大会上午议程将于12：00结束，中午自助餐分别在：酒店一楼西餐厅和二楼中餐厅，温馨提醒：会议结束后是用餐高峰，请有序进场用餐，谢谢。XX大会会务组敬上。"),
            new KeyValuePair<string, string>(SR.GetResource("分会场提醒"), "【beldavel】{姓名}您好！感谢您参加中国××大会，下午分会场会议将于14:40开始，制造业分会场：一楼大宴会厅1；零售业分会场：一楼大宴会厅3；服务业会场：三楼首长厅，请准时参会。谢谢。XX大会会务组敬上。"),
            new KeyValuePair<string, string>("会后感谢", "【beldavel】{姓名}您好！中国××大会圆满结束，感谢您的参与！期待和您下次再见！XX大会会务组敬上。"),
            new KeyValuePair<string, string>("APP下载提示", "【beldavel】{姓名}您好！欢迎您参加××大会，本次大会提倡绿色会议，会务组准备了大会APP，APP里包含了大会的演讲嘉宾及大会日程安排等相关信息，也是您参会、用餐的身份凭证。请务必参会前提前下载，下载链接：http://****** ;APP支持：ios/安卓系统，如有疑问请联系：××电话：159××××1568。XX大会会务组敬上。")
        };

        public static IList<string> GetTempleteTitles()
        {
            return Templetes.Select(t => t.Key).ToList();
        }

        public static string GetTemplete(string title)
        {
            // An unmatched title gives a default pair, so the result is null; if titles repeat,
            // the first one wins.
            return Templetes.FirstOrDefault(t => t.Key == title).Value;
        }
    }
}
