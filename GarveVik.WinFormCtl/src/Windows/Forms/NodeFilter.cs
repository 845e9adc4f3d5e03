/*
 * Tests tree nodes against a filter text of the form column, operator, value, such as "t[0] like
 * ab*" or "f[1][2] >= 10". Setting Filter runs the section regex over the text and keeps the
 * matches. Validate or ValidateTree then splits the first match into column letter, span and field
 * numbers, operator and value, and stores these in fields. DoValidate reads those fields, picks
 * the node's cell text and data type, and dispatches on the operator to one of the comparison
 * methods. Because the parsed parts are instance state, each Validate call overwrites what the
 * previous call stored.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Collections;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// Package methods that support the filtering of Nodes. 
    /// </summary>
    public class NodeFilter : IDisposable 
    {
        /// <summary>
        /// Each filter builds the seven patterns it uses once, all case-insensitive. The comparer
        /// orders text by the zh-CN culture's comparison rules, whatever the machine's current
        /// culture is.
        /// </summary>
        public NodeFilter()
        {
            regSection = new Regex(REGEX_SECTION, RegexOptions.IgnoreCase);
            regColumn = new Regex(REGEX_SECTION_COLUMN, RegexOptions.IgnoreCase);
            regColumnName = new Regex(REGEX_SECTION_COLUMN_NAME, RegexOptions.IgnoreCase);
            regColumnSpanIndex = new Regex(REGEX_SECTION_COLUMN_SPAN_INDEX, RegexOptions.IgnoreCase);
            regColumnFieldIndex = new Regex(REGEX_SECTION_COLUMN_FIELD_INDEX, RegexOptions.IgnoreCase);
            regOperator = new Regex(REGEX_SECTION_COLUMN_VALUE_OPERATOR, RegexOptions.IgnoreCase);
            regValue = new Regex(REGEX_SECTION_VALUE, RegexOptions.IgnoreCase);
            comparer = new Comparer(new CultureInfo("zh-CN", true));
        }

        /// <summary>
        /// Runs only when Dispose was not called. Dispose(false) clears nothing and only marks the
        /// object disposed.
        /// </summary>
        ~NodeFilter()
        {
            Dispose(false);
        }

        #region Fields

        /// <summary>
        /// 过滤模型中的模块段
        /// </summary>
        private const string SECTION_NAME = "Section";
        /// <summary>
        /// 模块段中的关系符与
        /// </summary>
        private const string SECTION_OPERATOR_AND = "and";
        /// <summary>
        /// 模块段中的关系符或
        /// </summary>
        private const string SECTION_OPERATOR_OR = "or";
        /// <summary>
        /// 模块段中的索引列标识
        /// </summary>
        private const string SECTION_COLUMN_NAME_INDEX = "i";
        /// <summary>
        /// 模块段中的树列标识
        /// </summary>
        private const string SECTION_COLUMN_NAME_TREE = "t";
        /// <summary>
        /// 模块段中的固定列标识
        /// </summary>
        private const string SECTION_COLUMN_NAME_FIXED = "f";
        /// <summary>
        /// 模块段中的动态列标识
        /// </summary>
        private const string SECTION_COLUMN_NAME_DYNAMIC = "d";
        /// <summary>
        /// 只有在切分列类型为布尔型时有效
        /// </summary>
        private const string SECTION_COLUMN_VALUE_TRUE = "true";
        /// <summary>
        /// 只有在切分列类型为布尔型时有效
        /// </summary>
        private const string SECTION_COLUMN_VALUE_FALSE = "false";
        /// <summary>
        /// 模块段中的列数据类型匹配关系
        /// </summary>
        private const string SECTION_COLUMN_VALUE_OPERATOR_LIKE = "like";
        /// <summary>
        /// These operator tokens are compared against the trimmed, lower-cased operator text in
        /// DoValidate. The operator pattern tries &gt;= and &lt;= before &gt; and &lt;, so
        /// "i[0]&gt;=1" yields "&gt;=" rather than "&gt;".
        /// </summary>
        private const string SECTION_COLUMN_VALUE_OPERATOR_G = ">";
        private const string SECTION_COLUMN_VALUE_OPERATOR_GE = ">=";
        private const string SECTION_COLUMN_VALUE_OPERATOR_E = "=";
        private const string SECTION_COLUMN_VALUE_OPERATOR_LE = "<=";
        private const string SECTION_COLUMN_VALUE_OPERATOR_L = "<";
        private const string SECTION_COLUMN_VALUE_OPERATOR_NE = "!=";
        /// <summary>
        /// 只有在切分列类型为字符型时有效
        /// </summary>
        private const string SECTION_VALUE_MATCH = "*";
        /// <summary>
        /// 模块段中的索引/树列表达式
        /// </summary>
        private const string REGEX_SECTION_INDEX_TREE_COLUMN = "([iI]|[tT])\\[[0-9]+\\]";
        /// <summary>
        /// 模块段中的固定/动态列表达式
        /// </summary>
        private const string REGEX_SECTION_FIXED_DYNAMIC_COLUMN = "([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\]";
        /// <summary>
        /// 模块段中的列名标识i,t,f,d
        /// </summary>
        private const string REGEX_SECTION_COLUMN_NAME = "([iI]|[tT]|[fF]|[dD])(?=\\[)";
        /// <summary>
        /// 模块段中的列所属字段编号
        /// </summary>
        private const string REGEX_SECTION_COLUMN_FIELD_INDEX = "(?<=([iI]|[tT])\\[)[0-9]+(?=\\])|(?<=([fF]|[dD])\\[[0-9]+\\]\\[)[0-9]+(?=\\])";
        /// <summary>
        /// 模块段中的列所跨越行编号
        /// </summary>
        private const string REGEX_SECTION_COLUMN_SPAN_INDEX = "(?<=([iI]|[tT]|[fF]|[dD])\\[)[0-9]+(?=\\])";
        /// <summary>
        /// 模块段中的列标识
        /// </summary>
        private const string REGEX_SECTION_COLUMN = "([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\]";
        /// <summary>
        /// 模块段中的关系符
        /// </summary>
        private const string REGEX_SECTION_COLUMN_VALUE_OPERATOR = "(?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*";
        /// <summary>
        /// 模块段中的索引/树列关系符
        /// </summary>
        private const string REGEX_SECTION_INDEX_TREE_COLUMN_OPERATOR = "([iI]|[tT])\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*";
        /// <summary>
        /// 模块段中的固定/动态列关系符
        /// </summary>
        private const string REGEX_SECTION_FIXED_DYNAMIC_COLUMN_OPERATOR = "([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*";
        /// <summary>
        /// 模块段中的索引/树列值
        /// </summary>
        private const string REGEX_SECTION_INDEX_TREE_VALUE = "(?<=([iI]|[tT])\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*)\\s*(?!=)\\S*\\s*";
        /// <summary>
        /// 模块段中的固定/动态列值
        /// </summary>
        private const string REGEX_SECTION_FIXED_DYNAMIC_VALUE = "(?<=([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*)\\s*(?!=)\\S*\\s*";
        /// <summary>
        /// 模块段中的值
        /// </summary>
        private const string REGEX_SECTION_VALUE = "(?<=([iI]|[tT])\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*)\\s*(?!=)\\S*\\s*|(?<=([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*)\\s*(?!=)\\S*\\s*";
        /// <summary>
        /// 模块段
        /// </summary>
        private const string REGEX_SECTION = "([iI]|[tT])\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*(?<=([iI]|[tT])\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*)\\s*(?!=)\\S*\\s*|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*(?<=([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*)\\s*(?!=)\\S*\\s*";
        /// <summary>
        /// 模块段中的操作符
        /// </summary>
        private const string REGEX_SECTION_OPERATOR = "\\s*([aA][nN][dD]|[oO][rR])\\s*(?=([iI]|[tT])\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*(?<=([iI]|[tT])\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*)\\s*(?!=)\\S*\\s*|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*(?<=([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\](?<=([iI]|[tT])\\[[0-9]+\\]|([fF]|[dD])\\[[0-9]+\\]\\[[0-9]+\\])\\s*([lL][iI][kK][eE]|>=|<=|!=|>|<|=)\\s*)\\s*(?!=)\\S*\\s*)";

        /// <summary>
        /// 模块段
        /// </summary>
        private Regex regSection;
        /// <summary>
        /// 模块段中的列
        /// </summary>
        private Regex regColumn;
        /// <summary>
        /// 模块段中的列名
        /// </summary>
        private Regex regColumnName;
        /// <summary>
        /// 模块段中的列跨越行号
        /// </summary>
        private Regex regColumnSpanIndex;
        /// <summary>
        /// 模块段中的列所属字段编号
        /// </summary>
        private Regex regColumnFieldIndex;
        /// <summary>
        /// 模块中的关系符
        /// </summary>
        private Regex regOperator;
        /// <summary>
        /// 模块中的值
        /// </summary>
        private Regex regValue;
        /// <summary>
        /// 模块段中的列
        /// </summary>
        private string columnString;
        /// <summary>
        /// 模块段中的列名
        /// </summary>
        /// <remarks>
        ///无验证
        ///i,t指定为索引/树列
        ///f,d指定为固定/动态列
        ///不区分大小写
        /// </remarks>
        private string columnNameString;
        /// <summary>
        /// 模块段中的列的跨越行号
        /// </summary>
        /// <remarks>
        ///无验证
        /// </remarks>
        private string columnSpanIndexString;
        /// <summary>
        /// 模块段中的列所属字段编号
        /// </summary>
        /// <remarks>
        ///无验证
        /// </remarks>
        private string columnFieldIndexString;
        /// <summary>
        /// 模块段中的关系符
        /// </summary>
        /// <remarks>
        ///无验证
        /// </remarks>
        private string operatorString;
        /// <summary>
        /// 模块段中的值
        /// </summary>
        /// <remarks>
        /// 如果值反回值为null，长度为0
        ///无验证
        /// </remarks>
        private string valueString;
        /// <summary>
        /// 模块段
        /// </summary>
        private string filterHeader;
        /// <summary>
        /// Raw filter text as last set. The section matches are computed in the setter from this
        /// text, not on each validation.
        /// </summary>
        private string filter;
        #endregion

        #region Properties

        /// <summary>
        /// Returns false before Filter is set, when the text holds no section, or when any
        /// section's value match is empty. Here the value is checked untrimmed. Validate trims it
        /// and treats a blank value as pass-all.
        /// </summary>
        public bool FilterIsReady
        {
            get
            {
                if (sectionMatchs == null)
                    return false;
                if (sectionMatchs.Count == 0)
                    return false;
                string tempString = String.Empty;
                // Every section is checked here, although validation itself reads only the first
                // one.
                foreach (Match match in sectionMatchs)
                {
                    tempString = regValue.Match(match.Value).Value;
                    if (String.IsNullOrEmpty(tempString))
                        return false;
                }
                return true;
            }
        }

        public string FilterHeader
        {
            get { return filterHeader; }
            set { filterHeader = value; }
        }

        /// <summary>
        /// A null filter is matched as an empty string, so afterwards sectionMatchs is always a
        /// collection, possibly empty. An empty collection makes Validate and ValidateTree pass
        /// every node. Example: "i[2] = 7" gives one match covering the whole text.
        /// </summary>
        public string Filter
        {
            get { return filter; }
            set
            {
                filter = value;
                if (value != null)
                    sectionMatchs = regSection.Matches(value);
                else
                    sectionMatchs = regSection.Matches(String.Empty);
            }
        }

        #endregion

        #region Ultility

        /// <summary>
        /// Only leaves are tested. A node with children passes when any descendant leaf passes
        /// DoValidate, searched depth first with an early return, and the parent's own cells are
        /// never compared. Example: under "f[0][0] &gt; 5" with an Integer column, a parent whose
        /// leaves hold 3 and 9 passes through the leaf holding 9.
        /// </summary>
        private bool DoValidateTree(Node node)
        {
            if (node.Nodes.Count > 0)
            {
                foreach (Node n in node.Nodes)
                {
                    if (DoValidateTree(n))
                        return true;
                }
                return false;
            }
            else
                return DoValidate(node);
        }

        /// <summary>
        /// Turns the parsed column letter into a cell string and a data type, then dispatches on
        /// the operator. Text and cell values are lower-cased to pair with the lower-cased
        /// valueString, so text comparisons ignore case.
        /// </summary>
        private bool DoValidate(Node node)
        {
            GarveVik.WinFormCtl.Shared.ControlDataType dataType = 
                GarveVik.WinFormCtl.Shared.ControlDataType.Unspecified;
            string nodeFieldString = null;
            int columnSpanIndex, columnFieldIndex;
            // The regexes accept upper-case letters, and ToLower maps them onto the constants. Any
            // other string, including the empty match left when no column parsed, leaves
            // nodeFieldString null, so the node passes below.
            switch (columnNameString.ToLower())
            {
                case SECTION_COLUMN_NAME_INDEX:
                    // The index column compares node.Sequence as an integer, so "i[0] > 5" keeps
                    // nodes whose Sequence exceeds 5. The bracket number is parsed but plays no
                    // part in this case.
                    nodeFieldString = node.Sequence.ToString();
                    dataType = GarveVik.WinFormCtl.Shared.ControlDataType.Integer;
                    break;
                case SECTION_COLUMN_NAME_TREE:
                    // Tree text is lower-cased and typed as Text, so t columns support like and
                    // culture-ordered text comparison. Their bracket number is not used here
                    // either.
                    nodeFieldString = node.Text.ToString().ToLower();
                    dataType = GarveVik.WinFormCtl.Shared.ControlDataType.Text;
                    break;
                case SECTION_COLUMN_NAME_FIXED:
                case SECTION_COLUMN_NAME_DYNAMIC:
                    // An index beyond the node's spans or fields will throw on the indexer.
                    columnSpanIndex = Convert.ToInt32(columnSpanIndexString);
                    // Example: "d[1][2]" gives span 1 and field 2. A null cell value leaves
                    // nodeFieldString null, so the node passes.
                    columnFieldIndex = Convert.ToInt32(columnFieldIndexString);
                    if (node.Spans[columnSpanIndex][columnFieldIndex].Value != null)
                        nodeFieldString = node.Spans[columnSpanIndex][columnFieldIndex].Value.ToString().ToLower();
                    // A cell without a ColumnField keeps dataType Unspecified. Every comparison
                    // method sends that type to its false default.
                    if (node.Spans[columnSpanIndex][columnFieldIndex].ColumnField != null)
                        dataType = node.Spans[columnSpanIndex][columnFieldIndex].ColumnField.DataType;
                    break;
                default:
                    break;
            }
            // A null cell value counts as a match, so such cells never filter a node out.
            if (nodeFieldString == null) return true;
            // An operator string outside the seven known tokens, including an empty match, lets
            // the node pass.
            switch (operatorString.ToLower())
            {
                case SECTION_COLUMN_VALUE_OPERATOR_LIKE:
                    return DoValidateLike(nodeFieldString, dataType);
                case SECTION_COLUMN_VALUE_OPERATOR_G:
                    return DoValidateG(nodeFieldString, dataType);
                case SECTION_COLUMN_VALUE_OPERATOR_GE:
                    return DoValidateGE(nodeFieldString, dataType);
                case SECTION_COLUMN_VALUE_OPERATOR_E:
                    return DoValidateE(nodeFieldString, dataType);
                case SECTION_COLUMN_VALUE_OPERATOR_LE:
                    return DoValidateLE(nodeFieldString, dataType);
                case SECTION_COLUMN_VALUE_OPERATOR_L:
                    return DoValidateL(nodeFieldString, dataType);
                case SECTION_COLUMN_VALUE_OPERATOR_NE:
                    return DoValidateNE(nodeFieldString, dataType);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Parses the same way as Validate, but judges the node by its leaves through
        /// DoValidateTree. Filter must be set first, since sectionMatchs is null until then. Only
        /// the first section is evaluated; any further sections in the text are matched but not
        /// consulted.
        /// </summary>
        public bool ValidateTree(Node node)
        {
            // An empty match collection means the filter text held no section, so every node
            // passes.
            if (sectionMatchs.Count > 0)
            {
                // Parsing "t[0] like ab*" gives columnString "t[0]", name "t", span and field both
                // "0", operator "like" and value "ab*". These fields are what the DoValidate
                // methods read afterwards.
                columnString = regColumn.Match(sectionMatchs[0].Value).Value;
                columnNameString = regColumnName.Match(columnString).Value;
                columnSpanIndexString = regColumnSpanIndex.Match(columnString).Value;
                columnFieldIndexString = regColumnFieldIndex.Match(columnString).Value;
                // Trim drops the spaces that the operator pattern captures around the token.
                operatorString = regOperator.Match(sectionMatchs[0].Value).Value.Trim();
                // Lower-casing here pairs with the lower-cased cell text in DoValidate. A blank
                // value makes the filter pass every node.
                valueString = regValue.Match(sectionMatchs[0].Value).Value.Trim().ToLower();
                if (String.IsNullOrEmpty(valueString))
                    return true;
                else
                    return DoValidateTree(node);
            }
            else
                return true;
        }

        /// <summary>
        /// Tests only this node's own cells, with the same parsing and pass-all cases as
        /// ValidateTree. Children are not consulted.
        /// </summary>
        public bool Validate(Node node)
        {
            if (sectionMatchs.Count > 0)
            {
                // Example: "f[1][2] >= 10" parses to name "f", span "1", field "2", operator ">="
                // and value "10".
                columnString = regColumn.Match(sectionMatchs[0].Value).Value;
                columnNameString = regColumnName.Match(columnString).Value;
                columnSpanIndexString = regColumnSpanIndex.Match(columnString).Value;
                columnFieldIndexString = regColumnFieldIndex.Match(columnString).Value;
                operatorString = regOperator.Match(sectionMatchs[0].Value).Value.Trim();
                // The value pattern's (?!=) guard stops ">= 10" from being read as ">" with a
                // value starting at "=". Trimming then turns " 10" into "10".
                valueString = regValue.Match(sectionMatchs[0].Value).Value.Trim().ToLower();
                if (String.IsNullOrEmpty(valueString))
                    return true;
                else
                    return DoValidate(node);
            }
            else
                return true;
        }

        /// <summary>
        /// Only Text, LongText and Object can match like; numbers, dates and bools always fail.
        /// Where the * falls chooses the test. With no star the value must be contained in the
        /// cell. A leading star means containment after all stars are removed. A later star means a
        /// prefix test after removal.
        /// </summary>
        private bool DoValidateLike(string nodeFieldString, GarveVik.WinFormCtl.Shared.ControlDataType dataType)
        {
            string likeValue = valueString;
            switch (dataType)
            {
                case GarveVik.WinFormCtl.Shared.ControlDataType.Text:
                case GarveVik.WinFormCtl.Shared.ControlDataType.LongText:
                case GarveVik.WinFormCtl.Shared.ControlDataType.Object:
                    // Examples against "abcd": "bc" matches by containment, "*cd" strips to "cd"
                    // and matches, and "ab*" strips to "ab" and matches as a prefix. "bc*" fails
                    // because "bc" is not at the start.
                    if (likeValue.IndexOf(SECTION_VALUE_MATCH, 0) < 0//全匹配右
                        && nodeFieldString.IndexOf(likeValue) >= 0)
                        return true;
                    // A lone "*" strips to the empty string, which IndexOf finds at 0, so every
                    // non-null cell matches.
                    if (likeValue.IndexOf(SECTION_VALUE_MATCH, 0) == 0)//全匹配左
                    {
                        likeValue = likeValue.Replace(SECTION_VALUE_MATCH, String.Empty);
                        if (nodeFieldString.IndexOf(likeValue) >= 0)
                            return true;
                    }
                    // When the branch above ran, this check sees the already-stripped value, so
                    // "*a*" never reaches the prefix test. "a*b" strips to "ab" and needs that
                    // prefix.
                    if (likeValue.IndexOf(SECTION_VALUE_MATCH, 1) > 0)//部分匹配左
                    {
                        likeValue = likeValue.Replace(SECTION_VALUE_MATCH, String.Empty);
                        if (nodeFieldString.IndexOf(likeValue) == 0)
                            return true;
                    }
                    break;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Greater-than by data type. Text uses the zh-CN comparer. Bools rank true above false, so
        /// only a true cell against "false" passes. Dates, decimals and integers are compared after
        /// Convert parsing, which throws on text that does not parse. Unspecified and any other
        /// type return false.
        /// </summary>
        private bool DoValidateG(string nodeFieldString, GarveVik.WinFormCtl.Shared.ControlDataType dataType)
        {
            switch (dataType)
            {
                case GarveVik.WinFormCtl.Shared.ControlDataType.Text:
                case GarveVik.WinFormCtl.Shared.ControlDataType.LongText:
                case GarveVik.WinFormCtl.Shared.ControlDataType.Object:
                    if (comparer.Compare(nodeFieldString, valueString) > 0)
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Bool:
                    if (String.Compare(nodeFieldString, SECTION_COLUMN_VALUE_TRUE, true) == 0
                        && String.Compare(valueString, SECTION_COLUMN_VALUE_FALSE, true) == 0)
                        return true;
                    else
                        return false;
                // Both sides are parsed by Convert.ToDateTime under the current culture, unlike
                // text, which always uses the zh-CN comparer.
                case GarveVik.WinFormCtl.Shared.ControlDataType.Date:
                    if (Convert.ToDateTime(nodeFieldString) > Convert.ToDateTime(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Decimal:
                    if (Convert.ToDecimal(nodeFieldString) > Convert.ToDecimal(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Integer:
                    // Example: cell "12" against value "9" compares 12 > 9 numerically and passes,
                    // whereas the text comparer would put "12" before "9".
                    if (Convert.ToInt32(nodeFieldString) > Convert.ToInt32(valueString))
                        return true;
                    else
                        return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses the same type dispatch as DoValidateG, with the test widened to include equality.
        /// </summary>
        private bool DoValidateGE(string nodeFieldString, GarveVik.WinFormCtl.Shared.ControlDataType dataType)
        {
            switch (dataType)
            {
                case GarveVik.WinFormCtl.Shared.ControlDataType.Text:
                case GarveVik.WinFormCtl.Shared.ControlDataType.LongText:
                case GarveVik.WinFormCtl.Shared.ControlDataType.Object:
                    if (comparer.Compare(nodeFieldString, valueString) >= 0)
                        return true;
                    else
                        return false;
                // A true cell passes whatever the value is, and a false cell passes only against
                // "false".
                case GarveVik.WinFormCtl.Shared.ControlDataType.Bool:
                    if (String.Compare(nodeFieldString, SECTION_COLUMN_VALUE_TRUE, true) == 0)
                        return true;
                    else if (String.Compare(nodeFieldString, SECTION_COLUMN_VALUE_FALSE, true) == 0 &&
                        String.Compare(valueString, SECTION_COLUMN_VALUE_FALSE, true) == 0)
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Date:
                    if (Convert.ToDateTime(nodeFieldString) >= Convert.ToDateTime(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Decimal:
                    if (Convert.ToDecimal(nodeFieldString) >= Convert.ToDecimal(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Integer:
                    if (Convert.ToInt32(nodeFieldString) >= Convert.ToInt32(valueString))
                        return true;
                    else
                        return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// For Bool, a cell equals the value when both are true or both are false.
        /// </summary>
        private bool DoValidateE(string nodeFieldString, GarveVik.WinFormCtl.Shared.ControlDataType dataType)
        {
            switch (dataType)
            {
                case GarveVik.WinFormCtl.Shared.ControlDataType.Text:
                case GarveVik.WinFormCtl.Shared.ControlDataType.LongText:
                case GarveVik.WinFormCtl.Shared.ControlDataType.Object:
                    // Text equality goes through the zh-CN comparer rather than ordinal equality,
                    // so the result follows that culture's comparison rules.
                    if (comparer.Compare(nodeFieldString, valueString) == 0)
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Bool:
                    if (String.Compare(nodeFieldString, SECTION_COLUMN_VALUE_TRUE, true) == 0 &&
                        String.Compare(valueString, SECTION_COLUMN_VALUE_TRUE, true) == 0)
                        return true;
                    else if (String.Compare(nodeFieldString, SECTION_COLUMN_VALUE_FALSE, true) == 0 &&
                        String.Compare(valueString, SECTION_COLUMN_VALUE_FALSE, true) == 0)
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Date:
                    // Dates compare as full DateTime values, so a cell holding a time of day other
                    // than midnight is not equal to a date-only value.
                    if (Convert.ToDateTime(nodeFieldString) == Convert.ToDateTime(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Decimal:
                    if (Convert.ToDecimal(nodeFieldString) == Convert.ToDecimal(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Integer:
                    if (Convert.ToInt32(nodeFieldString) == Convert.ToInt32(valueString))
                        return true;
                    else
                        return false;
                default:
                    return false;
            }
        }

        private bool DoValidateL(string nodeFieldString, GarveVik.WinFormCtl.Shared.ControlDataType dataType)
        {
            switch (dataType)
            {
                case GarveVik.WinFormCtl.Shared.ControlDataType.Text:
                case GarveVik.WinFormCtl.Shared.ControlDataType.LongText:
                case GarveVik.WinFormCtl.Shared.ControlDataType.Object:
                    if (comparer.Compare(nodeFieldString, valueString) < 0)
                        return true;
                    else
                        return false;
                // Only a false cell against "true" counts as less, following the true-above-false
                // order.
                case GarveVik.WinFormCtl.Shared.ControlDataType.Bool:
                    if (String.Compare(nodeFieldString, SECTION_COLUMN_VALUE_FALSE, true) == 0 &&
                        String.Compare(valueString, SECTION_COLUMN_VALUE_TRUE, true) == 0)
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Date:
                    if (Convert.ToDateTime(nodeFieldString) < Convert.ToDateTime(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Decimal:
                    if (Convert.ToDecimal(nodeFieldString) < Convert.ToDecimal(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Integer:
                    if (Convert.ToInt32(nodeFieldString) < Convert.ToInt32(valueString))
                        return true;
                    else
                        return false;
                default:
                    return false;
            }
        }

        private bool DoValidateLE(string nodeFieldString, GarveVik.WinFormCtl.Shared.ControlDataType dataType)
        {
            switch (dataType)
            {
                case GarveVik.WinFormCtl.Shared.ControlDataType.Text:
                case GarveVik.WinFormCtl.Shared.ControlDataType.LongText:
                case GarveVik.WinFormCtl.Shared.ControlDataType.Object:
                    if (comparer.Compare(nodeFieldString, valueString) <= 0)
                        return true;
                    else
                        return false;
                // A false cell passes against any value, while a true cell passes only against
                // "true".
                case GarveVik.WinFormCtl.Shared.ControlDataType.Bool:
                    if (String.Compare(nodeFieldString, SECTION_COLUMN_VALUE_TRUE, true) == 0 &&
                        String.Compare(valueString, SECTION_COLUMN_VALUE_TRUE, true) == 0)
                        return true;
                    else if (String.Compare(nodeFieldString, SECTION_COLUMN_VALUE_FALSE, true) == 0)
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Date:
                    if (Convert.ToDateTime(nodeFieldString) <= Convert.ToDateTime(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Decimal:
                    if (Convert.ToDecimal(nodeFieldString) <= Convert.ToDecimal(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Integer:
                    if (Convert.ToInt32(nodeFieldString) <= Convert.ToInt32(valueString))
                        return true;
                    else
                        return false;
                default:
                    return false;
            }
        }

        private bool DoValidateNE(string nodeFieldString, GarveVik.WinFormCtl.Shared.ControlDataType dataType)
        {
            switch (dataType)
            {
                case GarveVik.WinFormCtl.Shared.ControlDataType.Text:
                case GarveVik.WinFormCtl.Shared.ControlDataType.LongText:
                case GarveVik.WinFormCtl.Shared.ControlDataType.Object:
                    // Any difference reported by the culture comparer counts, including one
                    // between two strings that differ only in a way that culture distinguishes.
                    if (comparer.Compare(nodeFieldString, valueString) != 0)
                        return true;
                    else
                        return false;
                // Bool inequality needs both sides to be recognised bool words. A cell or value
                // that is neither "true" nor "false" fails rather than passing.
                case GarveVik.WinFormCtl.Shared.ControlDataType.Bool:
                    if (String.Compare(nodeFieldString, SECTION_COLUMN_VALUE_TRUE, true) == 0 &&
                        String.Compare(valueString, SECTION_COLUMN_VALUE_FALSE, true) == 0)
                        return true;
                    else if (String.Compare(nodeFieldString, SECTION_COLUMN_VALUE_FALSE, true) == 0 &&
                        String.Compare(valueString, SECTION_COLUMN_VALUE_TRUE, true) == 0)
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Date:
                    if (Convert.ToDateTime(nodeFieldString) != Convert.ToDateTime(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Decimal:
                    if (Convert.ToDecimal(nodeFieldString) != Convert.ToDecimal(valueString))
                        return true;
                    else
                        return false;
                case GarveVik.WinFormCtl.Shared.ControlDataType.Integer:
                    if (Convert.ToInt32(nodeFieldString) != Convert.ToInt32(valueString))
                        return true;
                    else
                        return false;
                default:
                    return false;
            }
        }

        #endregion

        #region IDisposable 成员
        /// <summary>
        /// Null until Filter is first set. Validate and ValidateTree read it without a null check.
        /// </summary>
        private MatchCollection sectionMatchs;
        /// <summary>
        /// Used only for Text, LongText and Object comparisons. Bools go through String.Compare
        /// with ignoreCase, and the other types through Convert.
        /// </summary>
        private Comparer comparer;
        private bool disposed = false;
        /// <summary>
        /// Drops the regexes and the comparer and suppresses the finalizer. Afterwards, Filter's
        /// setter, Validate and ValidateTree throw NullReferenceException as soon as they reach a
        /// regex.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Fields are cleared only on the disposing path. The finalizer path only sets the flag,
        /// and repeat calls change nothing further.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    regSection = null;
                    regColumn = null;
                    regColumnName = null;
                    regColumnSpanIndex = null;
                    regColumnFieldIndex = null;
                    regOperator = null;
                    regValue = null;
                    comparer = null;
                }
            }
            disposed = true;
        }

        #endregion
    }
}
