/*
 * Modal picker that lists active user groups with a checkbox column. Loading builds and fills the
 * grid; confirming collects checked rows into UserGpIds, joined by commas, and UserGpNames, joined
 * by pipes, for the caller to read after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Business;
using Common.DataStructure;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Common;
using Brinolor.Common.MsgBox;
using Brinolor.DbLink;

namespace Business.ListForms
{
    public partial class FrmGroupList : Form
    {
        public FrmGroupList()
        {
            InitializeComponent();
        }

        private void FrmGroupList_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            // InitGrid must run first, because it creates gridmain, which FillGrid fills.
            InitGrid();
            FillGrid();
        }

        private void btnA_Click(object sender, EventArgs e)
        {
            // Reset so that confirming twice does not append to earlier results.
            userGpNames = string.Empty;
            userGpIds = string.Empty;
            if (gridmain.View.NodesAll.Count > 0)
            {
                for (int index = 0; index < gridmain.View.Nodes.Count; index++)
                {
                    // Column 0 is the checkbox, column 1 the hidden group id and column 2 the
                    // name.
                    if ((bool)gridmain.View.Nodes[index].Spans[0][0].Value)
                    {
                        userGpIds += "," + gridmain.View.Nodes[index].Spans[0][1].Value.ToString();
                        userGpNames += "|" + gridmain.View.Nodes[index].Spans[0][2].Value.ToString();
                    }
                }
            }
            // Strips the leading separator, for example ",3,7" becomes "3,7".
            if (userGpIds != string.Empty) { userGpIds = userGpIds.Remove(0, 1); }
            if (userGpNames != string.Empty) { userGpNames = userGpNames.Remove(0, 1); }
            Close();
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            Close();
        }


    }
}
