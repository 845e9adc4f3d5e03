/*
 * Lists stored survey pictures chosen by a SQL query the caller passes in, shows one picture full
 * size on double-click and can delete one. The constructor keeps the query, and FillGrid runs it
 * during Load after InitGrid has built the grid and hooked its double-click handler. Each grid row
 * keeps the picture id in its Tag; the view and delete handlers read that Tag to find the database
 * row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;

using Common.DataStructure;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Brinolor.Common.ImagePackage;

namespace Business.ListForms
{
    /// <summary>
    /// 工地踏勘列表
    /// </summary>
    public class FrmExplorationPicList : System.Windows.Forms.Form
    {
        private Panel pnlGrid;
        private Button btnC;
        private Button btnDel;
        private Grid gridmain;
        /// <summary>
        /// Complete query run against the picture table; null or empty leaves the grid empty.
        /// </summary>
        private string sql = string.Empty;

        private System.ComponentModel.Container components = null;

        public FrmExplorationPicList(string sql)
        {
            InitializeComponent();
            this.sql = sql;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.btnC = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrid.Location = new System.Drawing.Point(5, 4);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(427, 449);
            this.pnlGrid.TabIndex = 10;
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(376, 459);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 12;
            this.btnC.Text = "关闭(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(5, 461);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(65, 23);
            this.btnDel.TabIndex = 13;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // FrmExplorationPicList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 489);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.pnlGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExplorationPicList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "踏勘图片";
            this.Load += new System.EventHandler(this.FrmExplorationPicList_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region FrmExplorationPicList_Load
        private void FrmExplorationPicList_Load(object sender, System.EventArgs e)
        {
            // Delete is offered only when BizComFunction.CanModify returns true.
            btnDel.Visible = (BizComFunction.CanModify()==true);

            InitGrid();
            FillGrid();
        }
        #endregion
        #region btnC_Click
        private void btnC_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        private void gridmain_View_DoubleClick(object sender, EventArgs e)
        {
            if (gridmain.SelectedNodes[0] == null)
            {
                return; ;
            }
            // Rows whose type column was null are added without a Tag, so a double-click on them
            // does nothing.
            if (gridmain.SelectedNodes[0].Tag == null)
            {
                return;
            }

            // Reads the row for the selected picture id again, since the grid holds only the type
            // label and name.
            string sql = "select * from Biz_ProgramPic where nPicId = " + Convert.ToInt32(gridmain.SelectedNodes[0].Tag).ToString();
            IDbOperator tndbop = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.None,
                CommonVariable.ConnectionString);
            DataRow dr = tndbop.DataRowRead(sql);
            tndbop.Dispose();
            if (dr != null )
            {
                if ((dr["binaryPic"] is DBNull) == false)
                {
                    // The binary column is turned back into an Image through the serialization
                    // helper; a DBNull value skips the viewer.
                    Image picM = (Image)Brinolor.Common.FilePath.SerializationHelper.DeserializeObject((byte[])dr["binaryPic"]);
                    IamgeShowFrm ifrm = new IamgeShowFrm(picM, ImageLayout.Stretch);
                    ifrm.ShowDialog();
                   // The viewer is modal, so the image is disposed only after the user closes it.
                   picM.Dispose();
                }
                dr = null;
            }
            GC.Collect();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (gridmain.SelectedNodes[0] == null)
            {
                MsgHelper.WarnMSG("请选中一个图片后删除！");
                return;
            }

            bool result = false;
            IDbOperator tndbop = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.None,
                CommonVariable.ConnectionString);
            // The id comes from the selected row's Tag; a null Tag converts to 0.
            string sql = "DELETE Biz_ProgramPic WHERE nPicId = " + Convert.ToInt32(gridmain.SelectedNodes[0].Tag).ToString();
            try
            {
                // The row leaves the grid only if the command reports success; any exception is
                // swallowed, leaving the grid as it was and showing no message.
                result = tndbop.ExcuteCommand(sql);
                if (result)
                {
                    gridmain.View.Nodes.Remove(gridmain.SelectedNodes[0]);
                }
            }
            catch
            { 
            
            }
            tndbop.Dispose();
        }

        private void InitGrid()
        {
            this.gridmain = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.gridmain.View.DoubleClick += new EventHandler(gridmain_View_DoubleClick);

            pnlGrid.Controls.Add(gridmain);
            gridmain.Dock = DockStyle.Fill;

            gridmain.ShowColumnHeader = true;
            gridmain.View.FullRowSelect = true;
            gridmain.View.ClickEdit = true;
            gridmain.View.ShowFooter = false;
            gridmain.View.MultiSelect = false;

            //循环建立表头，初始化其他的节点
            string[] colshow = new string[] { "类型", "名称" };
            int[] colwidth = new int[] { 100, 260 };
            ControlDataType[] coltype = new ControlDataType[] 
            { ControlDataType.Char,
              ControlDataType.Char};

            BindedControlType[] bindingConType = new BindedControlType[] 
            {   BindedControlType.Label,  //类型
                BindedControlType.Label,  //名称
                };
            bool[] colReadOnly = new bool[]{
            true,
            true};
            // Both columns are read-only labels; the picture id is not a column but is kept in
            // each row's Tag.
            GridOperate.SetColumsShow(ref this.gridmain, colshow, colwidth, coltype, bindingConType, colReadOnly);
        }

        private void FillGrid()
        {
            // Cleared before any early return, so an empty query still yields an empty grid.
            gridmain.Clear();

            if (sql == null || sql == string.Empty)
            {
                return;
            }

            Biz_ProgramPic pictable = new Biz_ProgramPic();
           IDbOperator tndbop = DbProvider.GetInstance(
                CommonVariable.DataBaseType,
                DataActionMode.None,
                CommonVariable.ConnectionString);
            // Reads into the typed picture table, replacing the empty instance built just above.
            pictable = (Biz_ProgramPic)tndbop.Read(pictable.GetType(), pictable._Biz_ProgramPic.TableName, sql);
            tndbop.Dispose();
            if (pictable._Biz_ProgramPic.Rows.Count <= 0)
            {
                return;
            }

            GarveVik.WinFormCtl.Windows.Forms.Node node = null;
            for (int i = 0; i < pictable._Biz_ProgramPic.Rows.Count; i++)
            {
                node = gridmain.NewNode();
             
                gridmain.Nodes.Add(node);

                // A null type leaves the row blank, with no label, name or Tag, but the row is
                // still added so that row i keeps matching node i.
                if (pictable._Biz_ProgramPic.Rows[i][pictable._Biz_ProgramPic.nTypeColumn.ColumnName] is DBNull)
                { 
                
                }
                else
                {
                    // Type 1 gets the acceptance survey label; any other value, 0 included, gets
                    // the permit survey label.
                    if (Convert.ToInt32 (pictable._Biz_ProgramPic.Rows[i][pictable._Biz_ProgramPic.nTypeColumn.ColumnName])==1)
                    {gridmain.Nodes[i].Spans[0][0].Value = "验收踏勘图片";}
                    else
                    {gridmain.Nodes[i].Spans[0][0].Value = "许可证踏勘图片";}
                    
                    gridmain.Nodes[i].Spans[0][1].Value = pictable._Biz_ProgramPic.Rows[i][pictable._Biz_ProgramPic.sPicCnNameColumn.ColumnName];
                    gridmain.Nodes[i].Tag = pictable._Biz_ProgramPic.Rows[i][pictable._Biz_ProgramPic.nPicIdColumn.ColumnName];
                }
            }

            // Selects the first row so the delete button has a selection to act on without a
            // click.
            if (gridmain.View.Nodes[0] != null)
            {
                gridmain.View.Nodes[0].Selected = true;
            }
        }
    }
}
