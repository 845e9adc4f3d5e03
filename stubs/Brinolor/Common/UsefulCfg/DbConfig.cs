// Stand-in for the maker's database setup dialog Brinolor.Common.UsefulCfg.DbConfig, written from its callers.
using System;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Brinolor.Common.FilePath;
using Brinolor.DbLink;

namespace Brinolor.Common.UsefulCfg
{
    /// <summary>
    /// The database setup dialog. The database type and connection are kept in Config\DbConfig.cfg under the
    /// start folder; without that file the connection is the one db/start.sh makes on this machine.
    /// </summary>
    public class DbConfig : Form
    {
        /// <summary>
        /// Keeps the database type and connection string in Config\DbConfig.cfg under the start
        /// folder. ReadSettings fills a missing type with MariaDB and a missing connection with
        /// DefaultConnection. The constructor splits the connection into the five fields, and
        /// btnOK_Click creates the file when it is absent and writes both values. DbLogin copies
        /// them into CommonVariable only when SELECT 1 returns 1.
        /// </summary>
        private const string DefaultConnection = "Server=127.0.0.1;Port=3306;Database=garvevik;User ID=garvevik;Password=garvevik;SslMode=Disabled;CharSet=utf8mb4";
        private const string Section = "DB";

        private readonly ComboBox cboType = new ComboBox();
        private readonly TextBox txtServer = new TextBox();
        private readonly TextBox txtPort = new TextBox();
        private readonly TextBox txtDatabase = new TextBox();
        private readonly TextBox txtUser = new TextBox();
        private readonly TextBox txtPsw = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public DbConfig()
        {
            InitializeComponent();
            DataBaseType type;
            string connection;
            ReadSettings(out type, out connection);
            cboType.DataSource = Enum.GetValues(typeof(DataBaseType));
            cboType.SelectedItem = type;
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connection };
            txtServer.Text = Value(builder, "Server");
            txtPort.Text = Value(builder, "Port");
            txtDatabase.Text = Value(builder, "Database");
            txtUser.Text = Value(builder, "User ID");
            txtPsw.Text = Value(builder, "Password");
        }

        /// <summary>
        /// Connects with the kept settings; on success they become CommonVariable.DataBaseType and
        /// CommonVariable.ConnectionString.
        /// </summary>
        public static bool DbLogin()
        {
            DataBaseType type;
            string connection;
            ReadSettings(out type, out connection);
            if (!CanConnect(type, connection))
            {
                return false;
            }
            CommonVariable.DataBaseType = type;
            CommonVariable.ConnectionString = connection;
            return true;
        }

        private static string FileName
        {
            get { return Application.StartupPath + "\\Config\\DbConfig.cfg"; }
        }

        private static void ReadSettings(out DataBaseType type, out string connection)
        {
            type = DataBaseType.MariaDB;
            connection = XmlCfgHelper.ReadXMLConfig(FileName, Section, "ConnectionString");
            string typeName = XmlCfgHelper.ReadXMLConfig(FileName, Section, "DataBaseType");
            if (typeName != string.Empty)
            {
                type = (DataBaseType)Enum.Parse(typeof(DataBaseType), typeName);
            }
            if (connection == string.Empty)
            {
                connection = DefaultConnection;
            }
        }

        private static bool CanConnect(DataBaseType type, string connection)
        {
            try
            {
                using (IDbOperator op = DbProvider.GetInstance(type, DataActionMode.Connection, connection))
                {
                    return op.QueryScalar("SELECT 1") == "1";
                }
            }
            catch (Exception ex) when (ex is DbException || ex is ArgumentException || ex is InvalidOperationException || ex is NotSupportedException)
            {
                Console.Error.WriteLine("数据库连接失败: " + ex.Message);
                return false;
            }
        }

        private static string Value(DbConnectionStringBuilder builder, string key)
        {
            object value;
            return builder.TryGetValue(key, out value) ? Convert.ToString(value) : string.Empty;
        }

        private string Connection()
        {
            string current;
            DataBaseType type;
            ReadSettings(out type, out current);
            // Starting from the saved string keeps the keys that the fields don't show, such as
            // SslMode and CharSet from DefaultConnection.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = current };
            builder["Server"] = txtServer.Text.Trim();
            builder["Port"] = txtPort.Text.Trim();
            builder["Database"] = txtDatabase.Text.Trim();
            builder["User ID"] = txtUser.Text.Trim();
            builder["Password"] = txtPsw.Text;
            return builder.ConnectionString;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!File.Exists(PathHelper.LocalPath(FileName)))
            {
                PathHelper.CreateDirectory(Application.StartupPath + "\\Config");
                XmlCfgHelper.CreatXMLFile(FileName, "DbConfig", Section, new[] { "DataBaseType", "ConnectionString" });
            }
            XmlCfgHelper.WriteXMLConfig(FileName, Section, "DataBaseType", cboType.SelectedItem.ToString());
            XmlCfgHelper.WriteXMLConfig(FileName, Section, "ConnectionString", Connection());
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            txtPsw.PasswordChar = '*';
            string[] labels = { "数据库类型", "服务器", "端口", "数据库", "用户名", "密  码" };
            Control[] inputs = { cboType, txtServer, txtPort, txtDatabase, txtUser, txtPsw };
            table.RowCount = labels.Length + 1;
            for (int i = 0; i < labels.Length; i++)
            {
                table.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
                table.Controls.Add(new Label { Text = labels[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                inputs[i].Dock = DockStyle.Fill;
                table.Controls.Add(inputs[i], 1, i);
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36, Padding = new Padding(6) };
            btnCancel.Text = "取消(&C)";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Text = "确定(&O)";
            btnOK.Click += new EventHandler(btnOK_Click);
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });

            Text = "数据库设置";
            ClientSize = new Size(360, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(table);
            Controls.Add(buttons);
        }
    }
}
