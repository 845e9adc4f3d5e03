namespace Business.Licenece
{
    /// <summary>
    /// 当前处理流程状态
    /// </summary>
    public enum CheckState
    {
        /// <summary>
        /// 拟办
        /// </summary>
        niban,
        /// <summary>
        /// 审核
        /// </summary>
        shenhe,
        /// <summary>
        /// 领导
        /// </summary>
        lingdao,
        /// <summary>
        /// 刷新任务
        /// </summary>
        shuaxin,
        /// <summary>
        /// 修改,Admin用
        /// </summary>
        Admin修改

    }
}
