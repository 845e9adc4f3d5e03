/*
 * Brings the FrmBaniOrgaYearPointCollect report into view as a tab of midtabs, creating its form
 * and page lazily and keeping them while they stay undisposed.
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
		private void menuBaniPointsCollect_Click(object sender, EventArgs e)
		{
			if( this.frmBaniOrgaYearPointCollect == null || this.frmBaniOrgaYearPointCollect.IsDisposed )
			{
				this.frmBaniOrgaYearPointCollect = new Business.Report.FrmBaniOrgaYearPointCollect();
			}
			if( this.tpFrmBaniOrgaYearPointCollect == null || this.tpFrmBaniOrgaYearPointCollect.IsDisposed )
			{
				this.tpFrmBaniOrgaYearPointCollect = new TabPage( this.frmBaniOrgaYearPointCollect.Text, this.frmBaniOrgaYearPointCollect );
			}
			// When the first root-sequence entry reports the form as contained, the existing page
			// is only brought forward; otherwise the page is appended to the active leaf.
			if( this.midtabs.RootSequence[0].TabbedGroups.Contains( this.frmBaniOrgaYearPointCollect ) )
			{
				this.tpFrmBaniOrgaYearPointCollect.BringToFront();
			}
			else
			{
				this.midtabs.ActiveLeaf.TabPages.Add( this.tpFrmBaniOrgaYearPointCollect );
			}
			this.tpFrmBaniOrgaYearPointCollect.Selected = true;
		}
	}
};
