// Part of the stand-in for the Microsoft Visual Studio International Pack pinyin converter: the
// reading table, one entry per character ("char=READING1,READING2"), common surnames and name
// characters only.
using System.Collections.Generic;

namespace Microsoft.International.Converters.PinYinConverter
{
    internal static class PinyinTable
    {
        private const string Data =
            "王=WANG2,WANG4 李=LI3 张=ZHANG1 刘=LIU2 陈=CHEN2 杨=YANG2 黄=HUANG2 赵=ZHAO4 吴=WU2 周=ZHOU1 " +
            "徐=XU2 孙=SUN1 马=MA3 朱=ZHU1 胡=HU2 郭=GUO1 何=HE2 高=GAO1 林=LIN2 罗=LUO2 " +
            "郑=ZHENG4 梁=LIANG2 谢=XIE4 宋=SONG4 唐=TANG2 许=XU3 韩=HAN2 冯=FENG2 邓=DENG4 曹=CAO2 " +
            "彭=PENG2 曾=ZENG1,CENG2 肖=XIAO1,XIAO4 田=TIAN2 董=DONG3 袁=YUAN2 潘=PAN1 于=YU2 蒋=JIANG3 蔡=CAI4 " +
            "余=YU2 杜=DU4 叶=YE4,XIE2 程=CHENG2 苏=SU1 魏=WEI4 吕=LV3 丁=DING1,ZHENG1 任=REN2,REN4 沈=SHEN3 " +
            "姚=YAO2 卢=LU2 姜=JIANG1 崔=CUI1 钟=ZHONG1 谭=TAN2 陆=LU4,LIU4 汪=WANG1 范=FAN4 金=JIN1 " +
            "石=SHI2,DAN4 廖=LIAO4 贾=JIA3,GU3 夏=XIA4 韦=WEI2 付=FU4 方=FANG1 白=BAI2 邹=ZOU1 孟=MENG4 " +
            "熊=XIONG2 秦=QIN2 邱=QIU1 江=JIANG1 尹=YIN3 薛=XUE1 闫=YAN2 段=DUAN4 雷=LEI2 侯=HOU2,HOU4 " +
            "龙=LONG2 史=SHI3 陶=TAO2,YAO2 黎=LI2 贺=HE4 顾=GU4 毛=MAO2 郝=HAO3 龚=GONG1 邵=SHAO4 " +
            "万=WAN4,MO4 钱=QIAN2 严=YAN2 覃=QIN2,TAN2 武=WU3 戴=DAI4 莫=MO4 孔=KONG3 向=XIANG4 汤=TANG1,SHANG1 " +
            "单=DAN1,SHAN4,CHAN2 区=QU1,OU1 查=CHA2,ZHA1 解=JIE3,JIE4,XIE4 仇=CHOU2,QIU2 朴=PU3,PIAO2,PO4 " +
            "伟=WEI3 芳=FANG1 娜=NA4,NUO2 敏=MIN3 静=JING4 丽=LI4,LI2 强=QIANG2,QIANG3,JIANG4 磊=LEI3 军=JUN1 洋=YANG2 " +
            "勇=YONG3 艳=YAN4 杰=JIE2 娟=JUAN1 涛=TAO1 明=MING2 超=CHAO1 秀=XIU4 霞=XIA2 平=PING2 " +
            "刚=GANG1 桂=GUI4 英=YING1 华=HUA2,HUA4 红=HONG2,GONG1 文=WEN2 玉=YU4 兰=LAN2 国=GUO2 建=JIAN4 " +
            "海=HAI3 小=XIAO3 大=DA4,DAI4 中=ZHONG1,ZHONG4 长=CHANG2,ZHANG3 重=ZHONG4,CHONG2 乐=LE4,YUE4 行=XING2,HANG2 " +
            "志=ZHI4 东=DONG1 春=CHUN1 晓=XIAO3 新=XIN1 宇=YU3 婷=TING2 雪=XUE3 慧=HUI4 佳=JIA1 " +
            "子=ZI3 一=YI1 二=ER4 三=SAN1 人=REN2 天=TIAN1 地=DI4,DE5 上=SHANG4 下=XIA4 会=HUI4,KUAI4 " +
            "签=QIAN1 到=DAO4 名=MING2 号=HAO4,HAO2 码=MA3 电=DIAN4 话=HUA4 手=SHOU3 机=JI1 用=YONG4 " +
            "户=HU4 姓=XING4 公=GONG1 司=SI1 市=SHI4 北=BEI3 京=JING1 南=NAN2 西=XI1 安=AN1 " +
            "广=GUANG3 州=ZHOU1 深=SHEN1 圳=ZHEN4 家=JIA1 学=XUE2 生=SHENG1 女=NV3 男=NAN2 和=HE2,HE4,HUO2,HUO4,HU2";

        /// <summary>
        /// Knows only the characters listed in Data. The real converter covers the full common
        /// Chinese character set, so most characters have no entry here.
        /// </summary>
        internal static Dictionary<char, string[]> Build()
        {
            var table = new Dictionary<char, string[]>();
            foreach (var entry in Data.Split(' '))
            {
                if (entry.Length < 3) continue;
                table[entry[0]] = entry.Substring(2).Split(',');
            }
            return table;
        }
    }
}
