/*
 * Groups shared static values read by other code through the class name: two integers set to 1 and
 * three string keys.
 */
namespace SignIn.Framework.Constants
{
    public static class CommandName
    {
        public static int QuickyLucyNumber = 1; //即点即得
        public static int WinnerSoftDelete = 1; //中奖名单软删除
        public static string PrivateLocalId = "_privateid"; //本地生成的用户ID
        public static string WallPerson = "wallperson"; //人员展示设置
        public static string WallBaseInfo = "wallbase"; //签到回执设置
    }
}
