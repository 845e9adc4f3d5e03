/*
 * Handles the menuAcceptProg click by showing the FrmCheckResult report in a midtabs tab, reusing
 * its cached form and page.
 */
using System;
using System.Windows.Forms;

using Agile.WinForm.DotNetMagic.Controls;

using TabPage = Agile.WinForm.DotNetMagic.Controls.TabPage;

namespace Business.Report
{
	public partial class FrmReportMain : Form
	{
		private void menuAcceptProg_Click(object sender, EventArgs e)
		{
			if( this.frmCheckResult == null || this.frmCheckResult.IsDisposed )
			{
				this.frmCheckResult = new Business.Report.FrmCheckResult();
			}
			if( this.tpFrmCheckResult == null || this.tpFrmCheckResult.IsDisposed )
			{
				this.tpFrmCheckResult = new TabPage( this.frmCheckResult.Text, this.frmCheckResult );
			}
			if( this.midtabs.RootSequence[0].TabbedGroups.Contains( this.frmCheckResult ) )
			{
				this.tpFrmCheckResult.BringToFront();
			}
			else
			{
				this.midtabs.ActiveLeaf.TabPages.Add( this.tpFrmCheckResult );
			}
			// Selecting the page makes it the visible tab, whether it was just added or was
			// already present.
			this.tpFrmCheckResult.Selected = true;
		}
	}
}
