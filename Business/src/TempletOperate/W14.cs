/*
 * Declares the template class for the report that applies to add a project to the key-project land
 * acquisition scope; its constructor only forwards both ids to WordTmplet.
 */
using System;
using Common.Enumerate;
using Common.DataStructure;

namespace Business.TempletOperate
{
    /// <summary>申请纳入重点工程项目征地范围的报送文件</summary>
   public class W14:WordTmplet
    {
       public W14(string ProgId,string FileListId)
            : base(ProgId, FileListId)
        {

        }
        private void GetReplaceStr(string ProgId, string FileListId)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Brinolor.Common.MsgBox.MsgHelper.WarnMSG(ex.Message);
            }
        }
    }
}
