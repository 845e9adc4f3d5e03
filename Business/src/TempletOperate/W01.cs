/*
 * Fills the five text slots of the submission-list Word template from the Biz_LicFileList rows
 * whose program ID and main ID match the two constructor arguments. The constructor sizes
 * toReplaceStr from the key list BizVar.W01收件清单, fills it through GetReplaceStr, and then builds a
 * WordFileGenerator for the SubList template from the keys and the filled values. Each slot
 * gathers one column across all matching rows, giving five parallel lists: sequence number, file
 * name, paper or electronic type, copy count and memo.
 */
using System;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Common.DataStructure;
using Common;

namespace Business.TempletOperate
{
    /// <summary>
    /// 送件清单Word模板的文本填充类
    /// </summary>
    public class W01 : WordTmplet
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ProgId">项目ID</param>
        /// <param name="FileListId">送件清单ID</param>
        public W01(string ProgId, string FileListId) : base(ProgId, FileListId)
        {
            // Keys and values pair by index, so the array length follows the key list;
            // GetReplaceStr writes slots 0 to 4.
            toReplaceStr = new string[BizVar.W01收件清单.Length];
            GetReplaceStr(ProgId, FileListId);
            wordTemplet = new FileGenerator.WordFileGenerator(Common.Enumerate.WordTemletFileEnum.SubList, BizVar.W01收件清单, toReplaceStr);

        }

        /// <summary>
        /// 获取替换当中文本
        /// </summary>
        /// <param name="FileListId">送件清单ID</param>
        private void GetReplaceStr(string ProgId, string FileListId)
        {
            try
            {
                IDbOperator curDb = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.ProduceAction, CommonVariable.ConnectionString);
                // Both IDs are spliced into the SQL text below, so they are normalised first; a
                // non-numeric ID becomes NULL, '= NULL' matches no row, and every slot stays null.
                ProgId = SqlId.Format(ProgId);
                FileListId = SqlId.Format(FileListId);
                //送件清单子表
                Biz_LicFileList biz_LicFileList = new Biz_LicFileList();
                //添加查询条件
                sqlstr = "SELECT * FROM " + biz_LicFileList._Biz_LicFileList.TableName;
                sqlstr += " WHERE 1=1";
                sqlstr += " and " + biz_LicFileList._Biz_LicFileList.nProgIdColumn.ColumnName + " = " + ProgId;
                sqlstr += " and " + biz_LicFileList._Biz_LicFileList.nMainIdColumn.ColumnName + " = " + FileListId;
                biz_LicFileList = (Biz_LicFileList)curDb.Read(biz_LicFileList.GetType(), biz_LicFileList._Biz_LicFileList.TableName, sqlstr);
                if (biz_LicFileList._Biz_LicFileList.Rows.Count > 0)
                {
                    for (int i = 0; i < biz_LicFileList._Biz_LicFileList.Rows.Count; i++)
                    {
                        Biz_LicFileList.Biz_LicFileListRow preRow = (Biz_LicFileList.Biz_LicFileListRow)biz_LicFileList._Biz_LicFileList.Rows[i];
                        //序号
                        try
                        {
                            // The last row gets no ^p, so values are joined by ^p separators: with
                            // three rows slot 0 becomes 1^p2^p3. Appending to a null slot works
                            // because C# concatenates null as empty.
                            this.toReplaceStr[0] += i == biz_LicFileList._Biz_LicFileList.Rows.Count - 1 ? Convert.ToString(i + 1):Convert.ToString(i + 1) + "^p";
                        }
                        catch { }
                        //文件名称
                        try
                        {
                            // A failing field drops only this row's entry from this one slot; the
                            // other slots still get their entries for the row.
                            this.toReplaceStr[1] +=  i == biz_LicFileList._Biz_LicFileList.Rows.Count - 1 ? preRow.sFileName.Trim() : preRow.sFileName.Trim()+"^p";
                        }
                        catch { }
                        //文件类型
                        try
                        {
                            // nFileType 0 is written as 纸质 and any other value as 电子稿, again with
                            // ^p after every row but the last.
                            this.toReplaceStr[2] +=  i == biz_LicFileList._Biz_LicFileList.Rows.Count - 1 ? preRow.nFileType.ToString() == "0" ? "纸质" : "电子稿" : preRow.nFileType.ToString() == "0" ? "纸质^p" : "电子稿^p";
                        }
                        catch { }
                        //份数
                        try
                        {
                            this.toReplaceStr[3] +=  i == biz_LicFileList._Biz_LicFileList.Rows.Count - 1 ? preRow.nFileNum.ToString() :preRow.nFileNum.ToString() + "^p";
                        }
                        catch { }
                        //备注
                        try
                        {
                            this.toReplaceStr[4] +=  i == biz_LicFileList._Biz_LicFileList.Rows.Count - 1 ? preRow.sMemo.Trim() : preRow.sMemo.Trim()+"^p";
                        }
                        catch { }
                    }
                }
                curDb.Dispose();
                biz_LicFileList.Dispose();
            }
            catch (Exception ex)
            {
                // Failures outside the per-field blocks, such as opening the database or the read
                // itself, land here as a warning; the constructor still builds the generator from
                // whatever slots were filled.
                MsgHelper.WarnMSG(ex.Message);
            }           
        }
    }
}
