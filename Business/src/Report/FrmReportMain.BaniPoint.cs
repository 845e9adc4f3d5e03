/*
 * Opens the FrmBaniOrgaYearPoint report as a tab in midtabs, reusing the cached form and page
 * between menu clicks.
 */
using System;
using System.Windows.Forms;

using Agile.WinForm.DotNetMagic.Controls;

using Business.Report;

using TabPage = Agile.WinForm.DotNetMagic.Controls.TabPage;

namespace Business.Report
{
	public partial class FrmReportMain : Form
	{
		private void menuBaniPoints_Click(object sender, EventArgs e)
		{
			// The tab close handlers dispose both the hosted form and its page, so IsDisposed here
			// means the user closed the tab and a fresh form is needed.
			if( this.frmBaniOrgaYearPoint == null || this.frmBaniOrgaYearPoint.IsDisposed )
			{
				this.frmBaniOrgaYearPoint = new Business.Report.FrmBaniOrgaYearPoint();
			}
			if( this.tpFrmBaniOrgaYearPoint == null || this.tpFrmBaniOrgaYearPoint.IsDisposed )
			{
				this.tpFrmBaniOrgaYearPoint = new TabPage( this.frmBaniOrgaYearPoint.Text, this.frmBaniOrgaYearPoint );
			}
			if( this.midtabs.RootSequence[0].TabbedGroups.Contains( this.frmBaniOrgaYearPoint ) )
			{
				this.tpFrmBaniOrgaYearPoint.BringToFront();
			}
			else
			{
				this.midtabs.ActiveLeaf.TabPages.Add( this.tpFrmBaniOrgaYearPoint );
			}
			this.tpFrmBaniOrgaYearPoint.Selected = true;
		}
	}
}
