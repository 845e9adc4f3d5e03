/*
 * Builds the replacement strings for the W18 Word template from the Biz_AcceptItemLists rows of a
 * file list, one row per line. The first five slots each become a column: row number, file name,
 * type label, count and memo. Word's ^p paragraph mark goes between rows and none after the last
 * row. The constructor sizes toReplaceStr to the BizVar array also given to the generator, fills
 * it, then creates the generator.
 */
using System;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;

using System.Runtime.InteropServices;
namespace Business.TempletOperate
{
    public class W18 : WordTmplet
    {
        public W18(string ProgId, string FileListId):base(ProgId,FileListId)
        {
            this.toReplaceStr = new string[Common.BizVar.W18验收_收件清单.Length];
            GetReplaceStr(ProgId);//初始化toReplaceStr公共替换字符串数组
            wordTemplet = new Business.FileGenerator.WordFileGenerator(Common.Enumerate.WordTemletFileEnum.面积核实_收件清单, Common.BizVar.W18验收_收件清单,toReplaceStr);
        }

        private static string ToSqlId(string id)
        {
            long value;
            long.TryParse(id, out value);
            return value.ToString();
        }

        private void GetReplaceStr(string ProgId)
        {
            try
            {
                IDbOperator dbop = DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.None, CommonVariable.ConnectionString);
                Common.DataStructure.Biz_AcceptItemLists ds_rows = new Common.DataStructure.Biz_AcceptItemLists();

                // The query keys on the inherited FileListId, not on the ProgId parameter.
                sqlstr = "SELECT * FROM Biz_AcceptItemLists WHERE nMainId = " + ToSqlId(FileListId);
                ds_rows = (Common.DataStructure.Biz_AcceptItemLists)dbop.Read(ds_rows.GetType(), ds_rows._Biz_AcceptItemLists.TableName, sqlstr);
                if (ds_rows._Biz_AcceptItemLists.Rows.Count > 0)
                {
                    // For three rows, slot 0 grows to 1^p2^p3. The k == Count - 1 test drops the
                    // mark on the last row, so no empty paragraph follows it.
                    for (int k = 0; k < ds_rows._Biz_AcceptItemLists.Rows.Count; k++)
                    {
                        Common.DataStructure.Biz_AcceptItemLists.Biz_AcceptItemListsRow Biz_Row = (Common.DataStructure.Biz_AcceptItemLists.Biz_AcceptItemListsRow)ds_rows._Biz_AcceptItemLists.Rows[k];
                        try
                        {
                            toReplaceStr[0] += k == ds_rows._Biz_AcceptItemLists.Rows.Count - 1 ? Convert.ToString(k + 1) : Convert.ToString(k + 1) + "^p";
                        }
                        catch { }
                        // A null file name throws before anything is appended, so that row adds
                        // nothing to slot 1, not even its ^p.
                        try
                        {
                            toReplaceStr[1] += k == ds_rows._Biz_AcceptItemLists.Rows.Count -1 ? Biz_Row.sFileName.Trim() : Biz_Row.sFileName.Trim() + "^p";
                        }
                        catch { }
                        try
                        {
                            // nFileType 0 gives 纸质 and any other value gives 电子稿, each followed by
                            // ^p except on the last row.
                            toReplaceStr[2] += k == ds_rows._Biz_AcceptItemLists.Rows.Count - 1 ? Biz_Row.nFileType.ToString() == "0" ? "纸质" : "电子稿" : Biz_Row.nFileType.ToString() == "0" ? "纸质^p" : "电子稿^p";
                        }
                        catch { }
                        try
                        {
                            toReplaceStr[3] += k == ds_rows._Biz_AcceptItemLists.Rows.Count - 1 ? Biz_Row.nFileNum.ToString() : Biz_Row.nFileNum.ToString() + "^p";
                        }
                        catch { }
                        try
                        {
                            toReplaceStr[4] += k == ds_rows._Biz_AcceptItemLists.Rows.Count - 1 ? Biz_Row.sMemo.Trim() : Biz_Row.sMemo.Trim() + "^p";
                        }
                        catch { }
                    }



                }



                dbop.Dispose();
                ds_rows.Dispose();
            }
            catch (Exception e)
            {
                // Errors in connecting or reading end here with a warning. The slots filled so far
                // still reach the generator.
                MsgHelper.WarnMSG(e.Message);
            }
        }

    }
}
