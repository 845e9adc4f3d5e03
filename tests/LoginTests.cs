/*
 * Runs the login form's confirm handler against the live database and checks that bad input leaves
 * no one logged in. The constructor resets the login state and captures message-box texts, so each
 * test can assert exactly which single message the form raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brinolor.Common.MsgBox;
using Brinolor.Common.UsefulCfg;
using Business.UsefulFrm;
using Common;
using Xunit;
using static Ui;

public class LoginTests : IDisposable
{
    private readonly List<string> messages = new List<string>();

    public LoginTests()
    {
        Assert.True(DbConfig.DbLogin(), "db/start.sh must have started the database");
        MsgHelper.TestReply = msg => { messages.Add(msg); return DialogResult.OK; };
        // Cleared first, so a login left over from another test cannot make these assertions pass.
        BizVar.IsLogin = false;
        BizVar.CurrentUserInfo = null;
    }

    public void Dispose()
    {
        MsgHelper.TestReply = null;
    }

    /// <summary>Fills the login form and presses 确认 through the form's own handler.</summary>
    private void LogIn(string user, string password)
    {
        using (FrmLogin form = new FrmLogin())
        {
            Type(form, "txtUser", user);
            Type(form, "TxtPsw", password);
            Click(form, "btnA_Click");
        }
    }

    [Fact]
    public void WrongPasswordDoesNotLogIn()
    {
        LogIn("admin", "Admin");

        Assert.False(BizVar.IsLogin);
        Assert.Null(BizVar.CurrentUserInfo);
        // Exactly one message is expected, so any further warning fails the test.
        Assert.Equal(new[] { "请确保用户名密码正确！" }, messages);
    }

    [Fact]
    public void EmptyUserNameDoesNotLogIn()
    {
        LogIn("  ", "admin");

        Assert.False(BizVar.IsLogin);
        Assert.Equal(new[] { "请输入用户名！" }, messages);
    }
}
