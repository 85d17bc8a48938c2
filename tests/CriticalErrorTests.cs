/*
 * Calls AppHost's handlers for unhandled errors directly, answers the UnhandledExceptionDialog
 * they raise through TestHost, and checks what the dialog shows and what its Send button posts.
 * TextDialog builds the dialog's Message from the exception text, a blank line, the version line
 * and the provider line, in that order, so one test matches the start of the message and the end
 * of it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using System.Threading.Tasks;
using Cymevio.Database.Provider;
using Cymevio.DatabaseMaster.Main.Dialogs;
using Cymevio.FileMaster.Launcher;
using Xunit;

public class CriticalErrorTests
{
    [Fact]
    public void SendPostsTheReportToTheConfiguredAddress()
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:18734/");
        listener.Start();
        try
        {
            // Serves exactly one request and returns it as "METHOD path body". Plus signs become
            // spaces before unescaping, so a form value such as disk+full%0A reads as "disk full"
            // followed by a newline, and the asserts below rely on that.
            var received = Task.Run(() =>
            {
                var context = listener.GetContext();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream)) body = reader.ReadToEnd();
                context.Response.Close();
                return context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + Uri.UnescapeDataString(body.Replace('+', ' '));
            });
            TestHost.StartMainWindow();
            // Presses Send before answering, so the post is made while the listener is still open;
            // No is the result the Continue button gives.
            var closed = TestHost.WhenShown<UnhandledExceptionDialog>(d => TestHost.Field<FlowLayoutPanel>(d, "buttons").Controls
                .OfType<Button>().Single(b => b.Text == "Send").PerformClick(), DialogResult.No);

            TestHost.Call(typeof(AppHost), "Application_ThreadException", null, new ThreadExceptionEventArgs(new IOException("disk full")));
            TestHost.PumpUntil(closed);

            Assert.True(received.Wait(10000));
            Assert.StartsWith("POST /RecordErrHandler.aspx/ subject=Error&body=Machine:" + Environment.MachineName, received.Result);
            Assert.Contains("\nAppVer:", received.Result);
            Assert.Contains("\nUser:" + Environment.UserName, received.Result);
            Assert.EndsWith("\nMessage:System.IO.IOException: disk full", received.Result);
        }
        finally
        {
            listener.Close();
        }

        // With the listener closed, this send has nowhere to go, and the test fails if the handler
        // lets that failure escape.
        TestHost.Call(typeof(AppHost), "exceptionDialog_OnSendExceptionClick", null,
            new UnhandledExceptionDialog.SendExceptionClickEventArgs("Error", "nobody listens", false));
    }

    [Fact]
    public void TheDialogShowsTheErrorVersionAndProvider()
    {
        TestHost.StartMainWindow();
        string shown = null;
        var closed = TestHost.WhenShown<UnhandledExceptionDialog>(d => shown = d.Message, DialogResult.No);

        TestHost.Call(typeof(AppHost), "Application_ThreadException", null,
            new ThreadExceptionEventArgs(new InvalidOperationException("bad state")));
        TestHost.PumpUntil(closed);

        Assert.Contains("System.InvalidOperationException: bad state", shown);
        Assert.Contains("FileMaster  1.0.0", shown);
        // Checked before SetProvider, while the provider line does not yet name Xml.
        Assert.DoesNotContain("Xml", shown);

        AppHost.SetProvider(new DatabaseProvider(ProviderType.Xml));
        closed = TestHost.WhenShown<UnhandledExceptionDialog>(d => shown = d.Message, DialogResult.No);
        // The handler is given an object that is not an Exception, and the asserts expect it to be
        // shown as an Exception with the message Error.
        TestHost.Call(typeof(AppHost), "CurrentDomain_UnhandledException", null, new UnhandledExceptionEventArgs("not an exception", false));
        TestHost.PumpUntil(closed);

        Assert.StartsWith("System.Exception: Error", shown);
        Assert.EndsWith("Xml not connected", shown);
    }
}
