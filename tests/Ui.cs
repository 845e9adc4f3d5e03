using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Brinolor.DbLink;
using Business;
using Common.DataStructure;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;

/// <summary>
/// What the tests share: the database as the forms reach it, a form's own fields and handlers, and the
/// files the program printed or saved.
/// </summary>
public static class Ui
{
    public static IDbOperator Db()
    {
        return DbProvider.GetInstance(CommonVariable.DataBaseType, DataActionMode.Normal, CommonVariable.ConnectionString);
    }

    public static void Exec(params string[] sqls)
    {
        using (IDbOperator db = Db())
        {
            foreach (string sql in sqls)
            {
                Assert.True(db.ExcuteCommand(sql), sql);
            }
        }
    }

    public static string Scalar(string sql)
    {
        using (IDbOperator db = Db())
        {
            return db.QueryScalar(sql);
        }
    }

    public static DataRow Row(string sql)
    {
        using (IDbOperator db = Db())
        {
            return db.DataRowRead(sql);
        }
    }

    /// <summary>The stored row of the user, as the log-in keeps it in BizVar.</summary>
    public static Sys_User.Sys_UserRow User(string userId)
    {
        using (IDbOperator db = Db())
        {
            return ((Sys_User)db.Read(typeof(Sys_User), "Sys_User", "SELECT * FROM Sys_User WHERE sUserId = '" + userId + "'"))._Sys_User.FindBysUserId(userId);
        }
    }

    /// <summary>Gives admin the right to the button of the form, as 权限管理 grants it: module <paramref name="id"/> and its grant.</summary>
    public static void Grant(int id, string form, string button)
    {
        Exec("INSERT INTO Sys_Module (nModuleID, sModuleCnName, sModuleEnName, sFatherModuleEnName) VALUES (" + id + ", '" + button + "', '', '" + form + "')",
            "INSERT INTO Sys_GrantTo (nID, sName, nType, sModuleID, bVoid) VALUES (" + id + ", 'admin', 1, '" + id + "', 1)");
    }

    public static T Get<T>(object form, string field)
    {
        return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    public static void Set(object form, string field, object value)
    {
        form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
    }

    /// <summary>Runs a handler (or a private method without arguments) of the form as its control would.</summary>
    public static void Click(object form, string handler)
    {
        MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
        method.Invoke(form, method.GetParameters().Length == 0 ? null : new object[] { form, EventArgs.Empty });
    }

    /// <summary>Runs a private method of the form with these arguments and returns what it returns.</summary>
    public static object Call(object form, string method, params object[] args)
    {
        return form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
    }

    /// <summary>Presses the toolbar button with this text, as the toolbar's ItemClicked hands it on.</summary>
    public static void Press(object form, string button)
    {
        Call(form, "toolBar_ItemClicked", form, new ToolStripItemClickedEventArgs(new ToolStripButton(button)));
    }

    public static void Type(Form form, string control, string text)
    {
        form.Controls.Find(control, true)[0].Text = text;
    }

    public static void Pick(Form form, string combo, string value)
    {
        ComboBox box = (ComboBox)form.Controls.Find(combo, true)[0];
        box.SelectedIndex = ComboxOperate.FindByValue(box, value);
    }

    /// <summary>Selects the node (of any level) for which the test holds, as a click on it does; the others are not selected.</summary>
    public static Node Select(Grid grid, Func<Node, bool> test)
    {
        Node found = null;
        foreach (Node node in grid.View.NodesAll)
        {
            node.Selected = test(node);
            found = node.Selected ? node : found;
        }
        Assert.NotNull(found);
        return found;
    }

    /// <summary>Selects the row whose cell <paramref name="column"/> shows <paramref name="text"/>.</summary>
    public static Node Select(Grid grid, int column, string text)
    {
        return Select(grid, node => Convert.ToString(node.Spans[0][column].Value).Trim() == text);
    }

    /// <summary>Selects the row whose data row has <paramref name="value"/> in the column.</summary>
    public static Node Select(Grid grid, string column, int value)
    {
        return Select(grid, node => Convert.ToInt32(((DataRow)node.Tag)[column]) == value);
    }

    /// <summary>
    /// Runs <paramref name="open"/>, which shows a dialog of type T, and does <paramref name="use"/> with the dialog while it is
    /// shown; <paramref name="use"/> ends with what closes it. What it throws closes the dialog and is thrown here.
    /// </summary>
    public static void Dialog<T>(Action open, Action<T> use) where T : Form
    {
        Exception failed = null;
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog != null)
                {
                    timer.Stop();
                    try
                    {
                        use(dialog);
                    }
                    catch (Exception e)
                    {
                        failed = e;
                        dialog.Close();
                    }
                }
            };
            timer.Start();
            open();
        }
        if (failed != null)
        {
            ExceptionDispatchInfo.Capture(failed).Throw();
        }
    }

    /// <summary>A text as the RTF documents hold it: what isn't ASCII as \uN?.</summary>
    public static string Rtf(string text)
    {
        StringBuilder rtf = new StringBuilder();
        foreach (char c in text)
        {
            rtf.Append(c > 127 ? @"\u" + (short)c + "?" : c.ToString());
        }
        return rtf.ToString();
    }

    /// <summary>Runs the action and returns the texts of the documents it printed (the printer stand-in's Print folder), in order.</summary>
    public static string[] Printed(Action print)
    {
        string spool = Path.Combine(Application.StartupPath, "Print");
        string[] before = Directory.Exists(spool) ? Directory.GetFiles(spool) : new string[0];
        print();
        string[] files = Directory.GetFiles(spool).Except(before).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        string[] texts = files.Select(f => File.ReadAllText(f)).ToArray();
        Array.ForEach(files, File.Delete);
        return texts;
    }

    /// <summary>
    /// Runs a 预览 or an open: the program writes a file under TempletFiles\tmpfiles of the start folder and hands it to
    /// the program registered for its type (none here). Returns the text of the file written that holds <paramref name="text"/>.
    /// </summary>
    public static string Opened(Action open, string text)
    {
        string folder = (Application.StartupPath + "\\TempletFiles\\tmpfiles\\").Replace('\\', '/');
        Func<string[]> files = () => Directory.GetFiles(Path.GetDirectoryName(Application.StartupPath))
            .Concat(Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0])
            .Where(f => f.Replace('\\', '/').StartsWith(folder)).ToArray();
        string[] before = files();
        try
        {
            open();
        }
        catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception)
        {
        }
        string[] written = files().Except(before).ToArray();
        string[] texts = written.Select(f => File.ReadAllText(f)).ToArray();
        Array.ForEach(written, File.Delete);
        return texts.Single(t => t.Contains(text));
    }

    /// <summary>The cell texts of rows 1 to <paramref name="rows"/>, columns 1 to <paramref name="columns"/>, of the first sheet of a saved spreadsheet (the text of an Excel 2003 XML file).</summary>
    public static List<string[]> Sheet(string spreadsheet, int rows, int columns)
    {
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(spreadsheet);
        XmlNamespaceManager ns = new XmlNamespaceManager(xml.NameTable);
        ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
        List<string[]> sheet = Enumerable.Range(0, rows).Select(r => Enumerable.Repeat(string.Empty, columns).ToArray()).ToList();
        int row = 0;
        foreach (XmlElement rowElement in xml.SelectNodes("/ss:Workbook/ss:Worksheet[1]/ss:Table/ss:Row", ns))
        {
            row = Index(rowElement, row);
            int column = 0;
            foreach (XmlElement cell in rowElement.SelectNodes("ss:Cell", ns))
            {
                column = Index(cell, column);
                if (row <= rows && column <= columns)
                {
                    sheet[row - 1][column - 1] = cell.InnerText;
                }
                string across = cell.GetAttribute("MergeAcross", ns.LookupNamespace("ss"));
                column += across == string.Empty ? 0 : int.Parse(across);
            }
        }
        return sheet;
    }

    private static int Index(XmlElement element, int last)
    {
        string index = element.GetAttribute("Index", "urn:schemas-microsoft-com:office:spreadsheet");
        return index == string.Empty ? last + 1 : int.Parse(index);
    }
}
