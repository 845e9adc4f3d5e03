namespace Business.CheckAccept
{
    /// <summary>
    /// 当前处理流程
    /// </summary>
    public enum CheckState
    {
        /// <summary>
        /// 科室流程
        /// </summary>
        keshi,

        /// <summary>
        /// 副管办
        /// </summary>
        fenguanban,

        /// <summary>
        /// 办领导
        /// </summary>
        banlingdao,

        /// <summary>
        /// 刷新下一任务
        /// </summary>
        shuaxin,

        /// <summary>
        /// 修改
        /// </summary>
        modify
    }
}
