using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Quavitix.SERPSpy;
using Quavitix.SERPSpy.Lib;
using Xunit;

// The tests share the data folder under XDG_CONFIG_HOME and create forms: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SERPSpy.Tests
{
    /// <summary>
    /// Answers the modal windows a test's call opens (message boxes and dialogs), from a timer
    /// that runs inside their message loop. The handler gets each new modal form once and returns
    /// true when it has answered it; the captions of all the forms seen are kept.
    /// </summary>
    internal sealed class ModalAnswerer : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private readonly List<Form> handled = new List<Form>();
        private Form busy;
        public readonly List<string> Captions = new List<string>();

        public ModalAnswerer(Func<Form, bool> answer)
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Only the window on top is answered; the ones below it wait for it to close.
                Form top = null;
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && form.Visible) top = form;
                }
                if (top != null && top != busy && !handled.Contains(top))
                {
                    // Answered later from the window's own loop, so that a window the answer opens
                    // is answered too.
                    Captions.Add(top.Text);
                    busy = top;
                    top.BeginInvoke(new MethodInvoker(delegate
                    {
                        if (answer(top)) handled.Add(top);
                        busy = null;
                    }));
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Closes every modal window with the given result.
        /// </summary>
        public static ModalAnswerer Always(DialogResult result)
        {
            return new ModalAnswerer(form => { form.DialogResult = result; return true; });
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// Reaches a window's parts as a user does: its menu and button bar items by caption, and
    /// its named controls.
    /// </summary>
    internal static class Ui
    {
        public static void Click(Control root, string caption)
        {
            ToolStripItem item = Find(root, caption);
            Assert.True(item != null, "No item " + caption);
            item.PerformClick();
        }

        private static ToolStripItem Find(Control root, string caption)
        {
            ToolStrip strip = root as ToolStrip;
            if (strip != null)
            {
                ToolStripItem item = Find(strip.Items, caption);
                if (item != null) return item;
            }
            if (root.ContextMenuStrip != null)
            {
                ToolStripItem item = Find(root.ContextMenuStrip.Items, caption);
                if (item != null) return item;
            }
            foreach (Control child in root.Controls)
            {
                ToolStripItem item = Find(child, caption);
                if (item != null) return item;
            }
            return null;
        }

        private static ToolStripItem Find(ToolStripItemCollection items, string caption)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Text == caption && item.Available) return item;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                ToolStripItem found = dropDown == null ? null : Find(dropDown.DropDownItems, caption);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// The text of one of Mono's message boxes.
        /// </summary>
        public static string MessageText(Form messageBox)
        {
            return Get<string>(messageBox, "msgbox_text");
        }

        public static T Get<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                System.Reflection.FieldInfo field = type.GetField(name,
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new ArgumentException(name);
        }

        /// <summary>
        /// Types into a dialog's first text box and presses its accept button.
        /// </summary>
        public static bool TypeAndAccept(Form form, string text)
        {
            foreach (Control control in form.Controls)
            {
                if (control is TextBox)
                {
                    control.Text = text;
                    break;
                }
            }
            ((Button)form.AcceptButton).PerformClick();
            return true;
        }
    }

    /// <summary>
    /// A search engine the test serves itself on 127.0.0.1, with the template that reads it.
    /// </summary>
    internal static class LocalEngine
    {
        /// <summary>
        /// Serves, for the rest of the run, the page that pageFor gives for each request's query
        /// string, counts the requests, and saves the template "name" that pages through it.
        /// </summary>
        public static void Start(string name, Func<string, string> pageFor, List<string> requests = null)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            Serve(delegate
            {
                HttpListenerContext context = http.GetContext();
                if (requests != null) lock (requests) requests.Add(context.Request.Url.Query);
                byte[] page = Encoding.UTF8.GetBytes(pageFor(context.Request.Url.Query));
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            });
            Assert.True(new SearchEngineTemplate(name, "<li><a href=\"#URL#\">#TITLE#</a><p>#DESC#</p></li>",
                "http://127.0.0.1:" + port + "/search?q=#QUERY#&start=#LASTRESULT#", 10, "",
                SearchEngineTemplate.TemplateType.Wildcard).Save());
        }

        /// <summary>
        /// A result page listing the given URLs.
        /// </summary>
        public static string Page(params string[] urls)
        {
            StringBuilder page = new StringBuilder();
            foreach (string url in urls) page.Append("<li><a href=\"" + url + "\">Title</a><p>Text</p></li>\n");
            return page.ToString();
        }

        /// <summary>
        /// Repeats one request or session on a background thread for the rest of the test run.
        /// </summary>
        public static void Serve(ThreadStart once)
        {
            new Thread(delegate () { try { while (true) once(); } catch (Exception) { } }) { IsBackground = true }.Start();
        }
    }

    /// <summary>
    /// Gives each test an empty data folder: the projects, the keyword database and the
    /// templates of Globals.COMMON_APP_DIR.
    /// </summary>
    public abstract class DataFolderTest : IDisposable
    {
        protected DataFolderTest()
        {
            Clean();
            Directory.CreateDirectory(Globals.USER_TEMPLATE_DIR);
        }

        private static void Clean()
        {
            foreach (string dir in new[] { "Projects", "Database", "Search Engine Templates" })
            {
                string path = Path.Combine(Globals.COMMON_APP_DIR, dir);
                if (Directory.Exists(path)) Directory.Delete(path, true);
            }
            foreach (string file in new[] { Globals.MASTER_PROJ, "Config.cfg", "CustomEmail.txt", "Tasks.xml" })
            {
                string path = Path.Combine(Globals.COMMON_APP_DIR, file);
                if (File.Exists(path)) File.Delete(path);
            }
        }

        public void Dispose()
        {
            Clean();
        }
    }
}
