/*
 * Turns a value into the digits of a long for SQL text, or the literal NULL when it is null or not
 * an integer.
 */
namespace Business.TempletOperate
{
    /// <summary>
    /// SQL语句中数字ID的格式化
    /// </summary>
    internal static class SqlId
    {
        /// <summary>
        /// 返回整数形式的ID，无法识别时返回NULL
        /// </summary>
        public static string Format(object value)
        {
            long id;
            return value != null && long.TryParse(value.ToString().Trim(), out id) ? id.ToString() : "NULL";
        }
    }
}
