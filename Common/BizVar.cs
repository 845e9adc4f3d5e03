using System;
using Common.DataStructure;

namespace Common
{
    /// <summary>The program's global state: who is logged in, the working date, and the placeholder texts of the Word templates.</summary>
    public static class BizVar
    {
        /// <summary>Set by the login form when the user and password match.</summary>
        public static bool IsLogin;

        /// <summary>The logged-in user's row of Sys_User.</summary>
        public static Sys_User.Sys_UserRow CurrentUserInfo;

        /// <summary>The working date chosen at login.</summary>
        public static DateTime CurrentDateTime = DateTime.Now;

        // The placeholder texts of each Word template, one per slot that its TempletOperate/Wnn class fills:
        // the template holds "#Wnn_ii#" where slot ii goes (ii two digits from 00).

        /// <summary>0 序号, 1 文件名称, 2 文件类型, 3 份数, 4 备注 (one line per file).</summary>
        public static string[] W01收件清单 = Slots("W01", 5);

        /// <summary>0 拆迁人, 1 项目名称, 2 项目地址, 3 拆迁面积, 4 评估单价, 5 评估机构等级, 6 人数, 7 评估时间, 8 投票时间, 9 报名地点,
        /// 10 投票地点, 11 联系人, 12 联系电话, 13 传真, 14 主送, 15 报名截止日期.</summary>
        public static string[] W02评估项目招标公告 = Slots("W02", 16);

        /// <summary>0 (空), 1 项目名称, 2 征地单位, 3 拆迁公司, 4 项目地址, 5–6 项目说明, 7 日期, 8 事务中心, 9 户数, 10 面积, 11 (空),
        /// 12 单位数, 13 面积合计, 14 核查面积, 15–16 评估机构列表, 17 (无), 18 公证处, 19 日期大写, 20 委托拆迁公司.</summary>
        public static string[] W03评估摇号项目书 = Slots("W03", 21);

        /// <summary>0 参加摇号评估机构, 1 摇号日期, 2 摇号地点, 3 项目名称, 4 拆迁组织, 5 当前日期.</summary>
        public static string[] W04评估项目摇号通知 = Slots("W04", 6);

        /// <summary>0 方案名称, 1 抽签评估机构, 2 选定评估机构, 3 评估机构列表, 4 项目地点, 5 文件位置, 6 日期.</summary>
        public static string[] W05评估摇号通知确认单 = Slots("W05", 7);

        /// <summary>0 中标评估机构, 1 项目名称, 2 公证处, 3 日期大写.</summary>
        public static string[] W06评估项目中标通知书 = Slots("W06", 4);

        /// <summary>0 (无), 1 案件名称, 2 项目拆迁类型, 3 发证机关, 4 送件人, 5 电话, 6 手机, 7 本单位名称, 8 经办人, 9 本单位电话,
        /// 10 开始日期, 11 结束日期, 12 备注.</summary>
        public static string[] W07项目受理单 = Slots("W07", 13);

        /// <summary>0 拆除单位, 1 项目名称, 2 拆除施工队伍, 3 评估单位, 4 建筑总面积, 5 占地面积, 6–7 后退红线起止时间, 8–9 拆除起止时间,
        /// 10 镇区, 11 街道或乡, 12 村, 13 户数, 14 建筑面积, 15 补偿方式, 16 说明, 17 户数合计, 18 面积合计, 19 单位名称, 20 房屋坐落,
        /// 21 层数, 22 建筑面积, 23 占地面积, 24 证书, 25 补偿方式, 26 建筑面积合计, 27 占地面积合计, 28 东, 29 西, 30 南, 31 北,
        /// 32 初审意见, 33 初审日期, 34 复审意见, 35 复审日期.</summary>
        public static string[] W08核发许可证审批表 = Slots("W08", 36);

        /// <summary>0 许可证号, 1 拆迁人名称, 2 拆迁项目名称, 3 拆迁范围, 4 东, 5 西, 6 南, 7 北, 8 范围排除, 9 备案日期, 10 备案地点,
        /// 11 其他, 12–13 评估单位名称, 14 评估单位联系人, 15 联系人电话, 16 联系人, 17 过渡方式及安置办法, 18 过渡期限, 19 过渡起始时间,
        /// 20 发证单位名称, 21 签发日期.</summary>
        public static string[] W09房屋拆迁登报公告 = Slots("W09", 22);

        /// <summary>0 拆迁人, 1 项目名称, 2 许可证号, 3 报纸, 4–6 拆迁单位信息, 7 (空), 8–10 评估机构信息, 11 (空), 12 发布单位, 13 签发日期.</summary>
        public static string[] W10房屋拆迁进场公告 = Slots("W10", 14);

        /// <summary>0 拆迁单位, 1 空格, 2 法人代表, 3 空格, 4 电话, 5 签发日期, 6 许可证号, 7 工程地址.</summary>
        public static string[] W11房屋拆除施工安全和扬尘污染防治责任书 = Slots("W11", 8);

        /// <summary>0 许可证号, 1 拆迁人, 2 项目名称, 3 东至, 4 西至, 5 南至, 6 北至, 7 占地面积总计, 8 安置期限, 9 搬迁期限, 10 拆迁期限,
        /// 11 拆迁经手人, 12 评估机构, 13 发证机关, 14 批准日期, 15 许可证号大写, 16 拆迁范围, 17–18 规划文件, 19 用地文件, 20 特殊情形,
        /// 21 临时建设面积, 22 永久建设面积, 23 经手人, 24 送件经办人, 25 范围说明 (W12 and WLicInfo).</summary>
        public static string[] W12拆房许可证 = Slots("W12", 26);

        /// <summary>0 项目名称, 1 拆迁组织, 2 许可证号, 3 施工期限, 4 房屋面积, 5 住宅面积, 6 社, 7 镇, 8 村, 9 户数, 10 住宅面积, 11 补偿方式,
        /// 12 备注, 13 合计户数, 14 合计住宅面积, 15 单位名, 16 区数, 17 楼层, 18 建筑面积, 19 使用面积, 20 建设规划书, 21 补偿方式,
        /// 22 合计建筑面积, 23 合计使用面积, 24 东, 25 西, 26 南, 27 北, 28 初审意见, 29 (无), 30 初审日期, 31 复审意见, 32 (无), 33 复审日期.</summary>
        public static string[] W15拆迁许可证延期审批_延期 = Slots("W15", 34);

        /// <summary>0 拆迁人, 1 项目名称, 2 许可证号, 3 延期后截止时间, 4 送件日期大写.</summary>
        public static string[] W16许可证延期答复_同意_延期 = Slots("W16", 5);

        /// <summary>0 拆迁人, 1 项目名称, 2 许可证号, 3 原拆迁截止时间, 4 答复日期大写.</summary>
        public static string[] W16许可证延期答复_未同意_延期 = Slots("W16", 5);

        /// <summary>0 地区, 1 项目名称, 2 许可证号, 3 截止日期, 4 发文单位, 5 日期大写.</summary>
        public static string[] W17许可证延期公告_延期 = Slots("W17", 6);

        /// <summary>0 序号, 1 文件名称, 2 文件类型, 3 份数, 4 备注 (one line per file).</summary>
        public static string[] W18验收_收件清单 = Slots("W18", 5);

        /// <summary>0 证明编号, 1 拆迁单位, 2 项目名称, 3 许可证号, 4 项目地址, 5–7 空格, 8 东, 9 南, 10 西, 11 北, 12 单位名称, 13 日期大写.</summary>
        public static string[] W19验收_拆除证明 = Slots("W19", 14);

        /// <summary>0 合格证编号, 1 拆迁单位, 2 批准文号, 3 监理单位, 4 评估机构, 5 拆除时间, 6 搬迁时间, 7 县, 8 镇, 9 村, 10 东, 11 西,
        /// 12 南, 13 北, 14 居民搬迁面积, 15 非生产性用房面积, 16 房屋面积, 17 厂房面积, 18 项目名称, 19 初审意见, 20 空格, 21 初审日期,
        /// 22 复审意见, 23 空格, 24 复审日期.</summary>
        public static string[] W20验收_拆迁验收合格证审批 = Slots("W20", 25);

        /// <summary>0 合格证编号, 1 拆迁单位, 2 项目名称, 3 许可证号, 4 项目地址, 5 发证单位, 6 日期大写.</summary>
        public static string[] W21验收_拆迁验收合格证 = Slots("W21", 7);

        /// <summary>0 施工单位名称, 1 法人代表, 2 资质等级, 3 电话, 4 发证日期, 5 证书编号, 6 (空), 7 项目与检查记录.</summary>
        public static string[] W22拆房施工单位诚信档案 = Slots("W22", 8);

        /// <summary>0 检查日期, 1 项目名称, 2 拆迁单位, 3 许可证号, 4 建筑面积, 5 占地面积, 6 东, 7 南, 8 西, 9 北, 10 现场负责人及电话,
        /// 11 施工单位, 12 资质等级, 13 法人代表及电话, 14 检查项目, 15 存在问题, 16 处理意见.</summary>
        public static string[] W23房屋拆除工地动态检查报表 = Slots("W23", 17);

        private static string[] Slots(string template, int count)
        {
            string[] texts = new string[count];
            for (int i = 0; i < count; i++)
                texts[i] = "#" + template + "_" + i.ToString("00") + "#";
            return texts;
        }
    }
}
