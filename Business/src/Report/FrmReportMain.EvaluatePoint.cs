/*
 * Opens the FrmEvaluateOrgaYearPoint report in a tab of midtabs; the form is created before the
 * page that wraps it, and both are kept in fields so repeat menu clicks reuse them.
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
		private void menuEvaluatePointsd_Click(object sender, EventArgs e)
		{
			if( this.frmEvaluateOrgaYearPoint == null || this.frmEvaluateOrgaYearPoint.IsDisposed )
			{
				this.frmEvaluateOrgaYearPoint = new Business.Report.FrmEvaluateOrgaYearPoint();
			}
			if( this.tpFrmEvaluateOrgaYearPoint == null || this.tpFrmEvaluateOrgaYearPoint.IsDisposed )
			{
				this.tpFrmEvaluateOrgaYearPoint = new TabPage( this.frmEvaluateOrgaYearPoint.Text, this.frmEvaluateOrgaYearPoint );
			}
			if( this.midtabs.RootSequence[0].TabbedGroups.Contains( this.frmEvaluateOrgaYearPoint ) )
			{
				this.tpFrmEvaluateOrgaYearPoint.BringToFront();
			}
			else
			{
				// A new or rebuilt page joins whichever tab group is the active leaf at click
				// time.
				this.midtabs.ActiveLeaf.TabPages.Add( this.tpFrmEvaluateOrgaYearPoint );
			}
			this.tpFrmEvaluateOrgaYearPoint.Selected = true;
		}
	}
}
