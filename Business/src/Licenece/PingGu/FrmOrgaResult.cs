/*
 * Loads one program row, shows its name with its winning evaluating organization, lead evaluator
 * and evaluator team, lets the user re-pick them through list dialogs, and writes the choice back.
 * InitFrm runs on Load and fills each picker's Text with display names and its Tag with ids. The
 * button handlers replace those pairs, btnA_Click validates the Tags, and Save builds three
 * updates from the Tags alone. Changing the organization clears both person pickers, since the
 * person dialogs are opened with the organization id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Common.DataStructure;
using Business.ListForms;
using GarveVik.WinFormCtl.Windows.Forms;

namespace Business.Licenece.PingGu
{
    public partial class FrmOrgaResult : Form
    {
        /// <summary>
        /// Concatenated unquoted into every query here, so it has to be numeric text.
        /// </summary>
        private string thisProgId = string.Empty;
        private string nFileListMainId = string.Empty;
        /// <summary>
        /// Public so the caller can set it before showing the form; when true, btnA also demands a
        /// single lead and at least one team member.
        /// </summary>
        public bool requiredFill = false;

        public FrmOrgaResult(string ProgId,string nFileListMainId)
        {
            InitializeComponent();
            thisProgId = ProgId;
            this.nFileListMainId = nFileListMainId;
        }
        private void InitFrm()
        {
            Biz_Program prog = new Biz_Program();
            string strSql = string.Empty;
            strSql += "select * from " + prog._Biz_Program.TableName;
            strSql += " where " + prog._Biz_Program.nProgramIdColumn.ColumnName + " = " + thisProgId;
            Brinolor.DbLink.IDbOperator dbOper = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.None, Brinolor.DbLink.CommonVariable.ConnectionString);
            System.Data.DataRow drProg = dbOper.DataRowRead(strSql);
            // With no row the pickers stay blank and txtProg stays enabled.
            if (drProg != null)
            {
                txtProg.Text = drProg[prog._Biz_Program.sPragramNameColumn.ColumnName].ToString();
                if (drProg[prog._Biz_Program.nEvaluateOrgaIdColumn.ColumnName] != System.DBNull.Value)
                {
                    strSql = "select a.sOrgaName from  Biz_EvaluateOrga a where a.nOrgaId = " 
                        + drProg[prog._Biz_Program.nEvaluateOrgaIdColumn.ColumnName].ToString();
                    this.gtxtOrga.Text = dbOper.QueryScalar(strSql);
                    // The organization id kept in Tag is what Save writes and what the person
                    // dialogs filter by.
                    this.gtxtOrga.Tag = drProg[prog._Biz_Program.nEvaluateOrgaIdColumn.ColumnName].ToString();
                }
                if (drProg[prog._Biz_Program.sEvaluatePersonIdColumn.ColumnName] != System.DBNull.Value)
                {
                    string strTemp = string.Empty;
                    // The stored value has the shape Save writes: lead id, '|', comma-joined
                    // member ids, e.g. "5|7,9" gives lead 5 and members 7 and 9.
                    strTemp = drProg[prog._Biz_Program.sEvaluatePersonIdColumn.ColumnName].ToString();
                    if (strTemp.Split('|')[0].Trim() != string.Empty)
                    {
                        strSql = "SELECT sPersonName FROM Biz_EvaluateOrgaPerson WHERE nPersonId = " + strTemp.Split('|')[0];
                        this.gtxtPersonMain.Text = dbOper.QueryScalar(strSql);
                        this.gtxtPersonMain.Tag = strTemp.Split('|')[0];
                    }
                    // The second test skips the loop when the member part holds only commas, e.g.
                    // ",".
                    if (strTemp.Split('|')[1].Trim() != string.Empty && strTemp.Split('|')[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).GetLength(0) > 0)
                    {
                        string strTempIds = string.Empty;
                        // Each looked-up name is appended after a '|', so "7,9" builds "|A|B" and
                        // the leading bar is removed below, giving "A|B".
                        for (int i = 0; i < strTemp.Split('|')[1].Split(',').Length; i++)
                        {
                            strSql = "SELECT sPersonName FROM Biz_EvaluateOrgaPerson WHERE nPersonId = " + strTemp.Split('|')[1].Split(',')[i];
                            strTempIds += "|" + dbOper.QueryScalar(strSql);                           
                        }
                        if (strTempIds != string.Empty)
                        {
                            strTempIds = strTempIds.Remove(0, 1);
                        }
                        this.gtxtPersons.Text = strTempIds;
                        this.gtxtPersons.Tag = strTemp.Split('|')[1];
                    }
                }

                // Locked only once a program row was found.
                this.txtProg.Enabled = false;
            }
            dbOper.Dispose();
        }
        private void Save()
        {
            // gtxtOrga.Tag must be non-null here; btnA_Click checks that before calling Save.
            string strSql = "update Biz_Program set nEvaluateOrgaId = " + this.gtxtOrga.Tag.ToString();
            // Rebuilds "leadId|memberIds" with null Tags treated as empty, and doubles single
            // quotes so the value stays inside its SQL literal.
            strSql += ",sEvaluatePersonId = '" + ((this.gtxtPersonMain.Tag == null ? string.Empty : this.gtxtPersonMain.Tag.ToString()) + "|"
                                               + (this.gtxtPersons.Tag == null ? string.Empty : this.gtxtPersons.Tag.ToString())).Replace("'", "''") + "'";
            strSql += " where nProgramId = " + thisProgId;
            // Clears the success date on every bid organization of the program; it must come
            // before strSql3 in the array, as strSql3 then sets the date on the chosen
            // organization only.
            string strSql2 = "update Biz_ProgBidOrga set dSucceedDate = null where nProgId = " + thisProgId;

            string strSql3 = "update Biz_ProgBidOrga set dSucceedDate = " + Convert.ToString(Brinolor.Common.PanConvert.DateCon.FormatDate2(Common.BizVar.CurrentDateTime));
            strSql3 += " where nProgId = " + thisProgId + " and nOrgaId = " + this.gtxtOrga.Tag.ToString();
            Brinolor.DbLink.IDbOperator dbOper = Brinolor.DbLink.DbProvider.GetInstance(Brinolor.DbLink.CommonVariable.DataBaseType, Brinolor.DbLink.DataActionMode.None, Brinolor.DbLink.CommonVariable.ConnectionString);
            // All three statements go in one call; on true the form closes, on false it stays open
            // with the selections intact so Accept can be pressed again.
            bool exec = dbOper.ExcuteCommands(new string[] { strSql, strSql2, strSql3 });
            dbOper.Dispose();
            if (exec)
            {
                MsgHelper.InfoMSG("评估结果已保存!");
                this.Close();
            }
            else
            {
                MsgHelper.InfoMSG("保存评估结果失败!");
            }
        }
        /// <summary>
        /// Disables the program name and organization picker so a caller can fix the organization;
        /// the person pickers stay usable.
        /// </summary>
        public void OutCall()
        {
            this.txtProg.Enabled = false;
            this.gtxtOrga.Enabled = false;
        }
        #region Control Events

        private void FrmOrgaResult_Load(object sender, EventArgs e)
        {
            this.InitFrm();
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnA_Click(object sender, EventArgs e)
        {
            if (this.gtxtOrga.Tag == null || this.gtxtOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择中标单位!");
                return;            
            }
            // The organization Tag holds comma-joined ids from the picker, so "3,8" splits into
            // two and is rejected.
            if (this.gtxtOrga.Tag.ToString().Split(',').GetLength(0) > 1)
            {
                MsgHelper.InfoMSG("只能选择一个中标单位!");
                return;
            }
            // Person checks run only when the caller set requiredFill; otherwise empty person Tags
            // are saved as empty parts around the '|'.
            if (this.requiredFill)
            {
                if (this.gtxtPersonMain.Tag == null || this.gtxtPersonMain.Tag.ToString() == string.Empty)
                {
                    MsgHelper.InfoMSG("请选择评估负责人!");
                    return;
                }
                if (this.gtxtPersonMain.Tag.ToString().Split(',').GetLength(0) > 1)
                {
                    MsgHelper.InfoMSG("只能选择一个负责人!");
                    return;
                }
                if (this.gtxtPersons.Tag == null || this.gtxtPersons.Tag.ToString() == string.Empty)
                {
                    MsgHelper.InfoMSG("请选择评估人员!");
                    return;
                }
            }
            this.Save();
        }
        #endregion

        private void gtxtOrga_ButtonClick(object sender, EventArgs e)
        {
            FrmEvaluateOrgaList frm = new FrmEvaluateOrgaList();
            // Limits the list to organizations bid on this program with bPermited = 1.
            frm.OutPassSql = " SELECT a.* FROM Biz_EvaluateOrga a ,Biz_ProgBidOrga b where a.nOrgaId = b.nOrgaId and b.bPermited = 1 and b.nProgId = " + thisProgId;
            frm.ShowDialog();
            // The dialog returns names joined by '|', so more than one element means several
            // organizations were picked.
            if (frm.OrgaNames.Split('|').Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个单位!");
                return;
            }
            // Compares names, not ids; a different organization invalidates the chosen persons, so
            // their Text and Tag are emptied.
            if (this.gtxtOrga.Text != frm.OrgaNames)
            {
                this.gtxtPersonMain.Text = "";
                this.gtxtPersonMain.Tag = "";
                this.gtxtPersons.Text = "";
                this.gtxtPersons.Tag = "";
            }
            this.gtxtOrga.Text = frm.OrgaNames;
            this.gtxtOrga.Tag = frm.OrgaIds;
        }

        private void gtxtPersonMain_ButtonClick(object sender, EventArgs e)
        {
            if (this.gtxtOrga.Tag == null || this.gtxtOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择评估单位!");
                return;
            }
            // The dialog is scoped to the selected organization id.
            FrmEvaluateOrgaPersonList frm = new FrmEvaluateOrgaPersonList(this.gtxtOrga.Tag.ToString());
            frm.ShowNewButton();
            frm.ShowDialog();
            // Only one lead is allowed; on rejection the previous lead is kept.
            if (frm.PersonNames.Split('|').Length > 1)
            {
                MsgHelper.WarnMSG("只能选一个负责人!");
                return;
            }
            this.gtxtPersonMain.Text = frm.PersonNames;
            this.gtxtPersonMain.Tag = frm.PersonIds;
        }

        private void gtxtPersons_ButtonClick(object sender, EventArgs e)
        {
            if (this.gtxtOrga.Tag == null || this.gtxtOrga.Tag.ToString() == string.Empty)
            {
                MsgHelper.InfoMSG("请选择评估单位!");
                return;
            }
            FrmEvaluateOrgaPersonList frm = new FrmEvaluateOrgaPersonList(this.gtxtOrga.Tag.ToString());
            frm.ShowNewButton();
            frm.ShowDialog();
            // No count check here, so any number of members is accepted; their ids become the part
            // after the '|' in Save.
            this.gtxtPersons.Text = frm.PersonNames;
            this.gtxtPersons.Tag = frm.PersonIds;
        }
    }
}
