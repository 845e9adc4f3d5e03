/*
 * Declares a WordTmplet subclass whose constructor only forwards the program id and file-list id
 * to the base class; it fills no replacement values and creates no Word file generator itself.
 */
using System;

using Business.FileGenerator;

using Common;
using Common.DataStructure;
using Common.Enumerate;

using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Brinolor.DbLink;

namespace Business.TempletOperate
{
    public class W13:WordTmplet
    {
        public W13(string ProgId, string FileListId)
            : base(ProgId, FileListId)
        {
        }
        private void GetReplaceStr(string ProgId)
        {
            try
            {
            }
            catch (Exception e)
            {
                MsgHelper.WarnMSG(e.Message);
            }
        }
    }
}
