/*
 * Shows the FrmEvaluateOrgaYearPointCollect report as a midtabs tab, following the same
 * create-if-missing-or-disposed, add-or-bring-forward, then select sequence as the other report
 * menu handlers.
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
		private void menuEvaluatePointsCollect_Click(object sender, EventArgs e)
		{
			if( this.frmEvaluateOrgaYearPointCollect == null || this.frmEvaluateOrgaYearPointCollect.IsDisposed )
			{
				this.frmEvaluateOrgaYearPointCollect = new Business.Report.FrmEvaluateOrgaYearPointCollect();
			}
			// Closing the tab disposes the page along with its form, so both checks normally fire
			// together and the page is rebuilt around the new form.
			if( this.tpFrmEvaluateOrgaYearPointCollect == null || this.tpFrmEvaluateOrgaYearPointCollect.IsDisposed )
			{
				this.tpFrmEvaluateOrgaYearPointCollect = new TabPage( this.frmEvaluateOrgaYearPointCollect.Text, this.frmEvaluateOrgaYearPointCollect );
			}
			if( this.midtabs.RootSequence[0].TabbedGroups.Contains( this.frmEvaluateOrgaYearPointCollect ) )
			{
				this.tpFrmEvaluateOrgaYearPointCollect.BringToFront();
			}
			else
			{
				this.midtabs.ActiveLeaf.TabPages.Add( this.tpFrmEvaluateOrgaYearPointCollect );
			}
			this.tpFrmEvaluateOrgaYearPointCollect.Selected = true;
		}
	}
}
