/*
 * Shows the FrmLiceneceCollect report in a tab of midtabs, caching one form and tab page and
 * rebuilding either one when it is missing or disposed.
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
		private void menuAcceptCollect_Click(object sender, EventArgs e)
		{
			if( this.frmLiceneceCollect == null || this.frmLiceneceCollect.IsDisposed )
			{
				this.frmLiceneceCollect = new FrmLiceneceCollect();
			}
			if( this.tpFrmLiceneceCollect == null || this.tpFrmLiceneceCollect.IsDisposed )
			{
				// The page wraps the form and uses its Text as the tab title, so the form must be
				// built first.
				this.tpFrmLiceneceCollect = new TabPage( this.frmLiceneceCollect.Text, this.frmLiceneceCollect );
			}
			if( this.midtabs.RootSequence[0].TabbedGroups.Contains( this.frmLiceneceCollect ) )
			{
				this.tpFrmLiceneceCollect.BringToFront();
			}
			else
			{
				this.midtabs.ActiveLeaf.TabPages.Add( this.tpFrmLiceneceCollect );
			}
			this.tpFrmLiceneceCollect.Selected = true;
		}
	}
}
