/*
 * Shared support for the tests. Start puts Utils and Settings1.Default into the state the program
 * has at launch. Field and Click reach a form's private controls by reflection, and Dialogs
 * answers modal windows while blocking code runs. Serve stands up a local HTTP server on a free
 * port. Because Utils holds static lists and settings shared by every test, each test calls Start
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Web_Browser;
using Xunit;

namespace KidSafeBrowser.Tests
{
    static class TestHelpers
    {
        /// <summary>
        /// The start's first steps, so that paths and settings are set as in the program.
        /// </summary>
        public static void Start()
        {
            Utils.setWinVer();
            Utils.setFilePaths();
            // FILES_DIR is pointed at the folder of the assembly that holds Utils, so files the
            // program keeps beside itself are found during a test run.
            Utils.FILES_DIR = System.IO.Path.GetDirectoryName(typeof(Utils).Assembly.Location) + "\\";
            // Reading a file that does not exist loads the defaults and wipes whatever an earlier
            // test set.
            Utils.getSettingsFromFile(Utils.USER_DIR + "no-such-file");
            Utils.webSites.Clear();
            Utils.history.Clear();
            Utils.histAccessDate.Clear();
            Utils.navHistory.Clear();
            Settings1.Default.timeUserBegan = DateTime.Now;
            // A trial count is made when none exists, so later code that reads rval finds one.
            if (Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser").GetValue("rval") == null)
                Utils.trialIncrementNum();
        }

        public static T Field<T>(object owner, string name)
        {
            // GetField returns null when no private instance field has this name, so a misspelt
            // control name fails here with a NullReferenceException; a wrong T gives an
            // InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the action and answers every modal window it opens (closes it when no answer is
        /// given); returns the names of their types.
        /// </summary>
        public static List<string> Dialogs(Action action, Action<Form> answer = null)
        {
            List<string> shown = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and a modal dialog runs its own
            // message loop, so ticks still arrive while the action is blocked inside ShowDialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // The open forms are copied with ToList first, because closing or answering one
                // changes Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    shown.Add(f.GetType().Name);
                    // Only the program's own forms get the answer; any other modal window is
                    // simply closed.
                    if (answer != null && f.GetType().Namespace == "Web_Browser")
                        answer(f);
                    else
                        f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return shown;
        }

        public static void Click(Form form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick an unused port; the listener is stopped at once so the
            // caller can bind that port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Serves one request on this machine with the given page; hands the request's body to
        /// the caller.
        /// </summary>
        public static string Serve(string page, out Func<string> body)
        {
            string prefix = "http://127.0.0.1:" + FreePort() + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            string received = null;
            Thread t = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    // GetContext throws once the listener stops, and that ends the thread.
                    try { c = listener.GetContext(); } catch { return; }
                    // Each request overwrites received, so body reports the body of the last
                    // request.
                    received = new System.IO.StreamReader(c.Request.InputStream).ReadToEnd();
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(page);
                    c.Response.OutputStream.Write(data, 0, data.Length);
                    c.Response.Close();
                }
            });
            // A background thread does not keep the test process alive.
            t.IsBackground = true;
            t.Start();
            // The body function polls up to 100 times at 50 ms, about 5 seconds, and returns null
            // if no request came.
            body = () => { for (int i = 0; i < 100 && received == null; i++) Thread.Sleep(50); return received; };
            return prefix;
        }
    }
}
