/*
 * Signs one or more evaluation organizations up for a program, given the program id and demand id
 * passed in. The picker fills the text box: ids go into its Tag and names into its Text. Confirm
 * hands both to FrmSave, which splits the ids on commas. For each id, FrmSave asks GetSignUpedInfo
 * whether Biz_ProgBidOrga already links the program and that organization, and builds an insert or
 * an update statement accordingly. The whole batch then runs through one ExcuteCommands call.
 * IsDemand separately tests an organization against the demand's level, head count and a limit of
 * six linked programs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using GarveVik.WinFormCtl.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using Brinolor.DbLink;
using Brinolor.Common.MsgBox;
using Brinolor.Common.PanConvert;
using Business.ListForms;
using Common;
using Common.DataStructure;

namespace Business.Licenece.PingGu
{
	/// <summary>
	/// 报名
	/// </summary>
	public class FrmSignup : System.Windows.Forms.Form
	{
		private Button btnC;
		private Button btnA;
		private GroupBox grbox;
		private GridTextBox gtxtOrga;
		private Label lblOrga;
		/// <summary>
		/// Both ids are concatenated into SQL unquoted, so they must hold numeric id text.
		/// </summary>
		private string thisProgId=string.Empty;
		private string thisDemandId=string.Empty;
		private System.ComponentModel.IContainer components = null;

		public FrmSignup(string ProgId,string demandid)
		{
			InitializeComponent();
			this.thisProgId=ProgId;
			this.thisDemandId=demandid;
		}

		//评估单位
		private void gtxtOrga_ButtonClick(object sender, System.EventArgs e)
		{
			FrmEvaluateOrgaList frm=new FrmEvaluateOrgaList();
			//显示新建按钮
			frm.ShowNewButton();
			frm.ShowDialog();
			// A null Tag is what btnA_Click treats as nothing chosen; an empty id string is caught
			// later in FrmSave.
			this.gtxtOrga.Text=frm.OrgaNames;
			this.gtxtOrga.Tag=frm.OrgaIds;
           
		}

		private void btnA_Click(object sender, System.EventArgs e)
		{
			if (this.gtxtOrga.Tag==null)
			{
				MsgHelper.InfoMSG("请选择报名单位!");	
				return;
			}
			string orgaID=this.gtxtOrga.Tag.ToString();
			string orgaNames=this.gtxtOrga.Text.Trim();
			this.FrmSave(orgaID,orgaNames);
		}

		private void btnC_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
#region 报名
		/// <summary>
		/// True only when the organization row has bVoid = 1, the same nLevel as the demand, at
		/// least its nPersonNum, and fewer than 6 programs in Biz_Program. Example: a demand of
		/// level 2 needing 5 people and an organization of level 2 with 7 people and 4 programs
		/// gives true; with 6 programs it gives false.
		/// </summary>
		private bool IsDemand(string orgaID)
		{

			IDbOperator db=DbProvider.GetInstance(CommonVariable.DataBaseType,DataActionMode.Standard,CommonVariable.ConnectionString);
			//1.获得当前需求等级和人数
			Biz_ProgramDemand programdemand=new Biz_ProgramDemand();
			string strsql="select * from "+programdemand._Biz_ProgramDemand.TableName;
			strsql=strsql+" where "+programdemand._Biz_ProgramDemand.nIdColumn.ColumnName+"="+this.thisDemandId;
			Biz_ProgramDemand.Biz_ProgramDemandRow row1=((Biz_ProgramDemand.Biz_ProgramDemandRow)(db.DataRowRead(typeof(Biz_ProgramDemand),programdemand._Biz_ProgramDemand.TableName,strsql)));

			//2.获得当前评估单位等级和人数
			Biz_EvaluateOrga orga=new Biz_EvaluateOrga();
			// Returns the organization's own id only when every filter matches; an empty result is
			// read below as not qualified.
			string strsql1=string.Format("select {0} from {1} where {2} = 1 and {3} = {4} and {5} >= {6} and {7}={8}",
				orga._Biz_EvaluateOrga.nOrgaIdColumn.ColumnName,orga._Biz_EvaluateOrga.TableName,orga._Biz_EvaluateOrga.bVoidColumn.ColumnName,
				orga._Biz_EvaluateOrga.nLevelColumn.ColumnName,row1.nLevel,orga._Biz_EvaluateOrga.nPersonNumColumn.ColumnName,row1.nPersonNum,
				orga._Biz_EvaluateOrga.nOrgaIdColumn.ColumnName,orgaID);

			string str=db.QueryScalar(strsql1);
			//3.0查询已有项目个数
			strsql1="select count(nProgramId) from Biz_Program where nEvaluateOrgaId = "+orgaID;
	        int num=int.Parse(db.QueryScalar(strsql1));
			//4.判断已关联项目是否达到6个
			db.Dispose();
			if (str==string.Empty)
			{
				return false;
			}
			else
			{
				if (num<6)
				{
					return true;
				}
				else
					return false;
			}
		}



		/// <summary>
		/// 获得报名状态
		/// </summary>
		private int GetSignUpedInfo(string orgaID)
		{
			// Returns 0 when no Biz_ProgBidOrga row links this program and organization, 1 when
			// one with bEntered = 1 exists, and 2 when rows exist but none is entered. The first
			// query checks the entered rows and the second checks any row.
			IDbOperator db=DbProvider.GetInstance(CommonVariable.DataBaseType,DataActionMode.Standard,CommonVariable.ConnectionString);
			string sql=string.Empty;
			sql="select nid from Biz_ProgBidOrga where nProgId = "+this.thisProgId ;
			sql=sql+" and  nOrgaId = "+orgaID;
			sql+=" and  bEntered = 1";
			string str=string.Empty;
			str=db.QueryScalar(sql);

			sql="select nid from Biz_ProgBidOrga where nProgId = "+this.thisProgId ;
			sql=sql+" and  nOrgaId = "+orgaID;
			string str1=string.Empty;
			str1=db.QueryScalar(sql);
			db.Dispose();

			if (str1==string.Empty)
			{
				//该项目没有关联过这个单位
				return 0;
			}
			else
			{
				if (str==string.Empty)
				{
					//2曾经报名退订
					return 2;
				}
				else
				{
					//1已经报名
					return 1;
				}
			}

		}
		/// <summary>
		/// 报名保存
		/// </summary>
		/// <param name="IDs">单位ids</param>
		/// <param name="names">单位名称</param>
		private void FrmSave(string IDs,string names)
		{
			//判断单位需求是否满足 条件    评估挂钩
			if (IDs==string.Empty)
			{
				MsgHelper.InfoMSG("请选择报名单位!");	
				return;
			}

			// Id i and statement i share one position, so sqls holds one statement per
			// organization in the order given.
			string[] orgas=IDs.Split(',');
			string[] onames=names.Trim().Split('|');
			string sql=string.Empty;
			string[] sqls=new string[orgas.GetLength(0)];
            Biz_ProgBidOrga bidOrga = new Biz_ProgBidOrga();
			// nid is the next free key, advanced only on inserts. Example: ids "3,5,8" with 5
			// already linked gives 3 the key nid, an update for 5, and 8 the key nid+1.
			int nid=Convert.ToInt32(BizComFunction.GetKey(bidOrga._Biz_ProgBidOrga.nIdColumn.ColumnName,bidOrga._Biz_ProgBidOrga.TableName));
			for (int i=0;i<orgas.GetLength(0);i++)
			{
				if (this.GetSignUpedInfo(orgas[i])==0)
				{
					string signupMan = BizVar.CurrentUserInfo.sUserName;
					// A new row is entered (bEntered = 1) but not permitted (bPermited = 0);
					// quotes in the user name are doubled to stay inside the SQL literal.
					sqls[i]="insert into Biz_ProgBidOrga"+
                    " (nId,nProgId,nOrgaId,bEntered,bPermited,sSignupMan,dDate,sMemo) values ("
                    + nid.ToString()
                    + "," + this.thisProgId + "," + orgas[i] + ",1,0,'" + (signupMan == null ? null : signupMan.Replace("'", "''")) + "'," +
                    Convert.ToString(DateCon.FormatDate2(BizVar.CurrentDateTime)) + ",'强制报名')";
					nid++;
				}
				else
				{
					// Covers both status 1 and status 2, re-marking every existing row for the
					// pair as entered.
					sqls[i]="Update Biz_ProgBidOrga set bEntered = 1 ";
					sqls[i]=sqls[i]+" WHERE nProgId = "+this.thisProgId;
					sqls[i]=sqls[i]+" and nOrgaId = "+orgas[i];
				}
			}

			IDbOperator db=DbProvider.GetInstance(CommonVariable.DataBaseType,DataActionMode.Standard,CommonVariable.ConnectionString);
			bool flag=db.ExcuteCommands(sqls);
			db.Dispose();

			if (flag)
			{
				MsgHelper.InfoMSG("报名成功!");
				// The dialog closes only on success, so after a failure the user can retry with
				// the same selection.
				this.Close();
			}
			else
			{
				MsgHelper.InfoMSG("报名失败!");	
			}

		}
#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnC = new System.Windows.Forms.Button();
            this.btnA = new System.Windows.Forms.Button();
            this.grbox = new System.Windows.Forms.GroupBox();
            this.gtxtOrga = new GarveVik.WinFormCtl.Windows.Forms.GridTextBox();
            this.lblOrga = new System.Windows.Forms.Label();
            this.grbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnC
            // 
            this.btnC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnC.Location = new System.Drawing.Point(316, 57);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(56, 25);
            this.btnC.TabIndex = 18;
            this.btnC.Text = "取消(&C)";
            this.btnC.UseVisualStyleBackColor = true;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btnA
            // 
            this.btnA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnA.Location = new System.Drawing.Point(252, 57);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(56, 25);
            this.btnA.TabIndex = 17;
            this.btnA.Text = "确认(&A)";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // grbox
            // 
            this.grbox.Controls.Add(this.gtxtOrga);
            this.grbox.Controls.Add(this.lblOrga);
            this.grbox.Location = new System.Drawing.Point(1, -3);
            this.grbox.Name = "grbox";
            this.grbox.Size = new System.Drawing.Size(380, 54);
            this.grbox.TabIndex = 19;
            this.grbox.TabStop = false;
            // 
            // gtxtOrga
            // 
            this.gtxtOrga.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gtxtOrga.DropDownGridWidth = 192;
            this.gtxtOrga.Filter = null;
            this.gtxtOrga.FilterHeader = null;
            this.gtxtOrga.Location = new System.Drawing.Point(93, 20);
            this.gtxtOrga.MaxDropDownItems = 8;
            this.gtxtOrga.MaxLength = 32767;
            this.gtxtOrga.MessageBlocked = false;
            this.gtxtOrga.Multiline = false;
            this.gtxtOrga.Name = "gtxtOrga";
            this.gtxtOrga.Numeric = false;
            this.gtxtOrga.NumericType = GarveVik.WinFormCtl.Windows.Forms.NumericType.Integer;
            this.gtxtOrga.ReadOnly = true;
            this.gtxtOrga.SelectionLength = 0;
            this.gtxtOrga.SelectionStart = 0;
            this.gtxtOrga.Size = new System.Drawing.Size(276, 21);
            this.gtxtOrga.Style = GarveVik.WinFormCtl.Windows.Forms.GridTextBoxStyle.DropDownButton;
            this.gtxtOrga.TabIndex = 0;
            this.gtxtOrga.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.gtxtOrga.ButtonClick += new System.EventHandler(this.gtxtOrga_ButtonClick);
            // 
            // lblOrga
            // 
            this.lblOrga.AutoSize = true;
            this.lblOrga.Location = new System.Drawing.Point(12, 25);
            this.lblOrga.Name = "lblOrga";
            this.lblOrga.Size = new System.Drawing.Size(77, 12);
            this.lblOrga.TabIndex = 0;
            this.lblOrga.Text = "评估单位名称";
            // 
            // FrmSignup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 85);
            this.Controls.Add(this.grbox);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSignup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "评估报名";
            this.grbox.ResumeLayout(false);
            this.grbox.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion


	}
}
