using Common;
using Common.DataStructure;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;

namespace Business.ListForms
{
    partial class FrmGroupList
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnC = new System.Windows.Forms.Button();
            this.btnA = new System.Windows.Forms.Button();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(400, 492);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 11;
            this.btnC.Text = "取消(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnA
            // 
            this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnA.Location = new System.Drawing.Point(338, 492);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(56, 25);
            this.btnA.TabIndex = 10;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrid.Location = new System.Drawing.Point(3, 4);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(459, 482);
            this.pnlGrid.TabIndex = 9;
            // 
            // FrmGroupList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 520);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.pnlGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGroupList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户组";
            this.Load += new System.EventHandler(this.FrmGroupList_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnC;
        private System.Windows.Forms.Button btnA;
        private System.Windows.Forms.Panel pnlGrid;
        string userGpIds = string.Empty;
        string userGpNames = string.Empty;
        public string UserGpIds
        {
            get
            {
                return userGpIds;
            }
        }
        public string UserGpNames
        {
            get
            {
                return userGpNames;
            }
        }
        GarveVik.WinFormCtl.Windows.Forms.Grid gridmain;
        private void InitGrid()
        {
            gridmain = new GarveVik.WinFormCtl.Windows.Forms.Grid();
            this.pnlGrid.Controls.Add(gridmain);
            gridmain.Dock = System.Windows.Forms.DockStyle.Fill;

            #region grid

            gridmain.ShowColumnHeader = true;
            gridmain.View.FullRowSelect = true;
            gridmain.View.ClickEdit = true;
            gridmain.View.ShowFooter = false;
            gridmain.View.MultiSelect = false;

            string[] headerText = new string[] { "选择", "用户组id", "用户组名称" };
            int[] colWidth = new int[] { 50, 0, 250 };
            GarveVik.WinFormCtl.Shared.ControlDataType[] colType = new GarveVik.WinFormCtl.Shared.ControlDataType[] 
            {
                                    GarveVik.WinFormCtl.Shared.ControlDataType.Boolean , 
                                    GarveVik.WinFormCtl.Shared.ControlDataType.String, 
                                    GarveVik.WinFormCtl.Shared.ControlDataType.String
            };
            GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] controlType = new GarveVik.WinFormCtl.Windows.Forms.BindedControlType[] 
            {
                                    GarveVik.WinFormCtl.Windows.Forms.BindedControlType.CheckBox,
                                    GarveVik.WinFormCtl.Windows.Forms.BindedControlType.LabelString,
                                    GarveVik.WinFormCtl.Windows.Forms.BindedControlType.LabelString
            };
            bool[] readOnly = new bool[] { false, true, true };
            bool[] visible = new bool[] { true, false, true };
            GridOperate.SetColumsShow(ref  gridmain, headerText, colWidth, colType, controlType, readOnly, visible);

            #endregion
        }
        private void FillGrid()
        {
            Sys_UserGroup userGpData = new Sys_UserGroup();
            string sqlGp = "select " + userGpData._Sys_UserGroup.sGroupIdColumn.ColumnName + "," + userGpData._Sys_UserGroup.sGroupNameColumn.ColumnName + " from " + userGpData._Sys_UserGroup.TableName + " where " + userGpData._Sys_UserGroup.bActivedColumn.ColumnName + " = 1";
            Brinolor.DbLink.IDbOperator dbGp = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.SELECT, Brinolor.DbLink.CommonVariable.ConnectionString);
            userGpData = (Sys_UserGroup)dbGp.Read(userGpData.GetType(), userGpData._Sys_UserGroup.TableName, sqlGp);
            dbGp.Dispose();
            string[] gpCols = new string[] { string.Empty, userGpData._Sys_UserGroup.sGroupIdColumn.ColumnName, userGpData._Sys_UserGroup.sGroupNameColumn.ColumnName };
            GridOperate.FillGrid(ref gridmain, gpCols, userGpData._Sys_UserGroup);
            for (int index = 0; index < userGpData._Sys_UserGroup.Rows.Count; index++)
            {
                gridmain.View.Nodes[index].Spans[0][0].Value = false;
            }

        }
    }
}
