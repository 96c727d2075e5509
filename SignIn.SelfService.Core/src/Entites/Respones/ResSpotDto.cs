/*
 * Response description of a spot whose SpotTypeName is computed from SpotType on every read
 * instead of being stored.
 */
using SignIn.Common.Enums;
using SignIn.Framework.Resource;

namespace SignIn.SelfService.Core.Entites.Respones
{
    public class ResSpotDto
    {
        /// <summary>
        /// FullPartSpot maps to a resource text from SR.GetResource. Any other SpotType falls back
        /// to SpotType.ToString(), which does not go through the resource lookup.
        /// </summary>
        public string SpotTypeName {
            get {
                if (SpotType == HYEnum.ScanSpotType.FullPartSpot) {
                    return SR.GetResource("分会场");
                }
                return SpotType.ToString();
            } }
        /// <summary>
        /// 会场名称
        /// </summary>
        public string Title { get; set; }
        //<summary>
        //会场Id
        //</summary>
        public long SpotId { get; set; }
        /// <summary>
        /// 是否签到采集头像
        /// </summary>
        public bool IsNeedCollectJoinImage { get; set; }

        /// <summary>
        /// 场景类型
        /// </summary>
        public HYEnum.ScanSpotType SpotType { get; set; }
    }
}
