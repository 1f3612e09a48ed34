using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// lng.dat and the language caches are shared by the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs window code on a thread of its own, and answers the message boxes it shows so that
    /// none waits for a person. A fresh thread each time: Application.Exit, which the windows
    /// call, ends every later message loop of the thread it ran on.
    /// </summary>
    internal static class Ui
    {
        public static void Run(Action action)
        {
            ExceptionDispatchInfo error = null;
            Thread thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) error.Throw();
        }

        /// <summary>
        /// Runs action on a window thread; each message box it shows is closed with answer, and
        /// the boxes' texts come back in order.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            Run(() =>
            {
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                        {
                            texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                            box.DialogResult = answer;
                        }
                    };
                    timer.Start();
                    action();
                }
            });
            return texts;
        }
    }

    internal static class Env
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Runs action with lng.dat holding content (null: no lng.dat), then sets English back,
        /// which the rest of the run expects.
        /// </summary>
        public static void WithLng(string content, Action action)
        {
            string file = Path.Combine(Dir, "lng.dat");
            try
            {
                if (content == null) File.Delete(file); else File.WriteAllText(file, content);
                action();
            }
            finally
            {
                English();
            }
        }

        public static void English()
        {
            File.WriteAllText(Path.Combine(Dir, "lng.dat"), "en-us");
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
