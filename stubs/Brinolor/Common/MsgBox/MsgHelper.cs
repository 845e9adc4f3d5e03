// Stand-in for the maker's message boxes Brinolor.Common.MsgBox.MsgHelper, written from its callers.
using System;
using System.Windows.Forms;

namespace Brinolor.Common.MsgBox
{
    public static class MsgHelper
    {
        /// <summary>
        /// Set by tests only: instead of showing a box, every message is handed to this function,
        /// and its answer is taken as the button the user pressed.
        /// </summary>
        public static Func<string, DialogResult> TestReply;

        public static void InfoMSG(string msg)
        {
            Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        public static void WarnMSG(string msg)
        {
            Show(msg, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        public static void ErrMSG(string msg)
        {
            Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>Asks with 确定/取消: DialogResult.OK (MsgResult.Yes) or DialogResult.Cancel (MsgResult.No).</summary>
        public static DialogResult YNMSG(string msg)
        {
            return Show(msg, "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        /// <summary>Asks with 是/否; <paramref name="defaultButton"/> 1 or 2 is the button focused first. Returns 1 for 是, 2 for 否.</summary>
        public static int YNMSG(string msg, int defaultButton)
        {
            DialogResult r = Show(msg, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                defaultButton == 2 ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
            return r == DialogResult.Yes || r == DialogResult.OK ? 1 : 2;
        }

        private static DialogResult Show(string msg, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (TestReply != null)
            {
                return TestReply(msg);
            }
            return MessageBox.Show(msg, caption, buttons, icon, defaultButton);
        }
    }

    /// <summary>The answers of MsgHelper.YNMSG(string).</summary>
    public static class MsgResult
    {
        public const DialogResult Yes = DialogResult.OK;
        public const DialogResult No = DialogResult.Cancel;
    }
}
