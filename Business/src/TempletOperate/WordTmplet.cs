/*
 * Serves as the base for the Word document templates that FrmHeFa creates for a program and file
 * list. The two-argument constructor loads the Biz_Program row for the program id into
 * biz_ProgramRow and stores the file-list id for derived classes. The output methods each forward
 * to the wordTemplet generator, which must be assigned before any of them is called.
 */
using System.Globalization;

using Business.FileGenerator;

using Brinolor.DbLink;
using Common;

namespace Business.TempletOperate
{
    public class WordTmplet
    {
        #region 变量
        /// <summary>
        /// 正文生成类
        /// </summary>
        protected WordFileGenerator wordTemplet;

        /// <summary>
        /// 项目信息行
        /// </summary>
        protected Common.DataStructure.Biz_Program.Biz_ProgramRow biz_ProgramRow = null;

        /// <summary>
        /// 归档 id
        /// </summary>
        protected string FileListId = string.Empty;

        /// <summary>
        /// 替换的字符串 占位符
        /// </summary>
        protected string[] toReplaceStr = new string[] { };

        /// <summary>
        /// 取数sql
        /// </summary>
        protected string sqlstr = string.Empty;
        #endregion

        #region 构造
        public WordTmplet()
        {

        }
        /// <summary>
        /// The program id goes through ToSqlNumber before being spliced into the query, so a
        /// non-numeric id becomes "= NULL" and matches no program row. The connection and the typed
        /// DataSet are disposed before the constructor returns.
        /// </summary>
        public WordTmplet(string ProgId, string FileListId)
        {
            IDbOperator idb = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Direct, CommonVariable.ConnectionString);
            Common.DataStructure.Biz_Program biz_Program = new Common.DataStructure.Biz_Program();
            string strSql = string.Empty;
            strSql = "SELECT * FROM " + biz_Program._Biz_Program.TableName + " WHERE " + biz_Program._Biz_Program.nProgramIdColumn.ColumnName + " = " + ToSqlNumber(ProgId);
            biz_ProgramRow = (Common.DataStructure.Biz_Program.Biz_ProgramRow)idb.DataRowRead(typeof(Common.DataStructure.Biz_Program), biz_Program._Biz_Program.TableName, strSql);
            idb.Dispose();
            biz_Program.Dispose();
            this.FileListId = FileListId;
        }
        #endregion 

        #region 工具类方法

        /// <summary>
        /// 将编号转为可安全拼入SQL的数字文本
        /// </summary>
        /// <param name="value">编号</param>
        /// <returns>数字文本,无效时为 NULL</returns>
        private static string ToSqlNumber(string value)
        {
            decimal number;
            // Uses the same parsing as the helper in FrmHeFa: invariant culture, so "1,024"
            // becomes "1024" and an unparseable id becomes NULL.
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }

        /// <summary>
        /// 打印
        /// </summary>
        public void print()
        {
            this.wordTemplet.Print();
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="filename">文件名</param>
        public void outfile(string filename)
        {
            // The name is forwarded unchanged; FrmHeFa passes a bare document name such as 拆房许可证.
            this.wordTemplet.OutFile(filename);
        }

        public void outfilepath(string filepathname)
        {
            this.wordTemplet.OutFilePath(filepathname);
        }
        /// <summary>
        /// 下载文件到web_server端
        /// </summary>
        /// <param name="filename"></param>
        public void OutWebFile(string filename)
        {
            this.wordTemplet.OutWebFile(filename);
        }

        /// <summary>
        /// 预览
        /// </summary>
        public void Preview()
        {
            this.wordTemplet.Preview();
        }
        #endregion 工具类

    }
}
