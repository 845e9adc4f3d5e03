namespace Common.Enumerate
{
    /// <summary>Licence types (Biz_LicType.nTypeId, …nLicType): 1 the licence, 2 its extension.</summary>
    public enum CdmSpecial
    {
        探矿权 = 2
    }

    /// <summary>State of an acceptance case (nAcptStateId of Biz_AcceptItem and Biz_Program); two namings of the same numbers.</summary>
    public enum CheckAcceptState
    {
        // 0 已受理, 1 已踏勘, 2 正在审核中, 3 审核未通过, 4 审核通过, 5 拆除证明书已核发, 6 已核发合格证
        Accept = 0,
        Exploration = 1,
        ApproveOpinion = 2,
        ApproveCheck = 3,
        ApproveMoney = 4,
        SubCertificate = 5,
        Certificate = 6,

        TobeEvaluate = 0,
        Evaluating = 1,
        TobeCheck = 2,
        TobeBuy = 3,
        Buying = 4,
        TobeSign = 5,
        TobeChecked = 6
    }

    /// <summary>Excel templates in Sys_Template; the name (upper case) is the template's file name.</summary>
    public enum ExcelTemletFileEnum
    {
        BaniOrgaYearPoint,
        DianLuEvaluateOrgaYearPoint,
        baniOrgaYearPointCPM,
        年度拆迁许可证汇总表统计,
        拆迁服务机构考评汇总表
    }

    /// <summary>Kind of a picture in Biz_ProgramPic (nType) as the licence inspection lists it.</summary>
    public enum FileType
    {
        勘测验收 = 0
    }

    /// <summary>The reserved user groups; the name is the group's sGroupId.</summary>
    public enum FixGroupEnum
    {
        SysAdministrator,
        AreaCheckAST,
        NetworkOperatorIDandDateAST,
        SystemAuthorizationSPAll,
        TimeCheckAST
    }

    /// <summary>Kinds of organisation level; the name (in lower case) is Biz_OrgaLevel.sLevelType.</summary>
    public enum LevelType
    {
        EvaluateOrga,
        shejiziz
    }

    /// <summary>State of a licence case (nLicStateId of Biz_LicFileListMain and Biz_Program); several namings of the same numbers.</summary>
    public enum LicenceState
    {
        // 0 已收件, 1 已摇号, 2 已踏勘, 3 已受理, 4 正在审核中, 5 审批通过, 6 审批未通过, 7 许可证已核发,
        // 8 已收件(延期), 9 已踏勘(延期), 10 已受理(延期), 11 正在审核中(延期), 12 审核通过(延期), 13 审核未通过(延期), 14 延期许可证已核发
        接收 = 0,
        评估摇号 = 1,
        现场踏勘 = 2,
        审批安置 = 3,
        移交安置方案 = 4,
        移交处置方案 = 5,
        环安局开出处理意见 = 6,
        核发安置方案 = 7,
        接收退件 = 8,
        踏勘退件 = 9,
        审批处置 = 10,
        当面审查资料 = 11,
        审核资料 = 12,
        环安局开出整改意见 = 13,
        核发处置方案 = 14,

        待踏勘 = 0,
        已踏勘 = 2,
        探矿证待踏勘 = 8,
        探矿证已踏勘 = 9,

        商服_开始填写 = 0,
        商服_收件清单已生成 = 1,
        商服_评估项目摇号已通知 = 2,
        商服_评估项目中标通知书已生成 = 3,
        商服_项目受理单已生成 = 4,
        商服_项目许可证审批表已生成 = 5,
        拆迁许可证申请表已签发 = 6,
        拆迁许可证申请表公告已发布 = 7,
        商服_打印中 = 8,
        商服_导出中 = 9,
        商服_项目受理已发起 = 10,
        商服_项目审批已发起 = 11,
        商服_超时处理 = 12,
        商服_许可证延期申请已发起 = 13,
        商服_项目延期 = 14
    }

    /// <summary>Kind of a change to a person; the name is stored in …PersonChanges.sChangeType.</summary>
    public enum PersonChangeType
    {
        AddPerson,
        LicChange,
        PermitChange,
        UitChange,
        Other,
        其他,
        资质变更,
        单位变更,
        上岗证变更,
        删除
    }

    /// <summary>Whose points a Biz_PersonPoint row holds (nType); the evaluation persons' rows are written with 1.</summary>
    public enum PersonPointType
    {
        BaniOrgaPerson = 0
    }

    /// <summary>Kind of a picture in Biz_ProgramPic (nType): 0 licence inspection, 1 acceptance inspection.</summary>
    public enum PicType
    {
        ExplorationPic = 0
    }

    /// <summary>How a detail window opens: to add, to modify, or to show; the lists use different names for the same three.</summary>
    public enum PopupWindowType
    {
        Add = 0, ADD = 0, AddWindow = 0, AddNewWindow = 0, New = 0, 新增 = 0, 添加 = 0,
        Modify = 1, MODIFY = 1, ModifyWindow = 1, Edit = 1, 修改 = 1, 编辑 = 1,
        Detail = 2, SEE = 2, ReadOnly = 2, FormDoubleClickWindow = 2, View = 2, Display = 2, 查看 = 2, 详情 = 2
    }

    /// <summary>Word templates in Sys_Template; the name (upper case) is the template's file name.</summary>
    public enum WordTemletFileEnum
    {
        SubList,
        CheckAcceepptment,
        W03评估摇号项目书,
        W04评估项目摇号通知,
        提交评估机构,
        W06评估项目中标通知书,
        受理单,
        核发许可证_审批表,
        房屋拆迁登报公告,
        进场公告,
        FILE_10_WORD,
        Approval,
        W12拆房许可证,
        W15拆迁许可证延期审批,
        Agree,
        DisAgree,
        W17许可证延期公告,
        面积核实_收件清单,
        验收_拆除证明替换文件,
        W20验收_拆迁验收合格证审批,
        合格证,
        FILE_22_WORD,
        Word03DongTai,
        资质许可证书
    }
}
