/*
 * Provides the test plumbing: one STA thread running a WinForms message loop, onto which each test
 * body is sent, and a base class that initializes a MethodGUIBO against a new HostSDKManager for
 * every test. The base class also captures Console output, where the host prints each write. Tests
 * run one at a time because they swap the process-wide Console.Out and share the one UI thread.
 * Put writes a variable and pumps messages so posted work runs; Statuses and NewLines parse the
 * captured lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using SDKTYPELIBLib;
using Xunit;
using ZenbeFen.SDKModule.MethodGUI;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MethodGUI.Tests
{
    /// <summary>One UI thread with a message loop, shared by all tests.</summary>
    public static class Ui
    {
        /// <summary>
        /// Created on the first use of Ui, so the thread starts with the first test.
        /// </summary>
        private static readonly SynchronizationContext Context = Start();

        private static SynchronizationContext Start()
        {
            SynchronizationContext context = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                // Created on the loop's own thread so its Send and Post reach this thread; ready
                // keeps Start from returning the context while it is still null.
                context = new WindowsFormsSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(context);
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return context;
        }

        public static void Run(Action action)
        {
            Exception error = null;
            // Send blocks until the action has run on the UI thread; the exception is carried back
            // and rethrown here with its original stack, so the test fails on its own thread.
            Context.Send(state => { try { action(); } catch (Exception e) { error = e; } }, null);
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }

    /// <summary>
    /// The stand-in host with a MethodGUIBO initialized against it, as the example host joins them.
    /// Each test body runs on the UI thread; what the host prints is captured.
    /// </summary>
    public abstract class ModuleTest : IDisposable
    {
        protected const string G = "__DDC_ADDONS.0.__DDC__METHODGUI_";
        protected readonly HostSDKManager Host = new HostSDKManager();
        protected readonly MethodGUIBO Module = new MethodGUIBO();
        protected ZenbeFen.SDKModule.MethodGUI.MethodGUI Dialog;
        private readonly StringWriter _output = new StringWriter();
        private readonly TextWriter _console = Console.Out;
        private int _iLinesRead;
        private bool _bReleased;

        protected ModuleTest()
        {
            // Synchronized so that prints from more than one thread don't interleave inside the
            // writer.
            Console.SetOut(TextWriter.Synchronized(_output));
            Ui.Run(() =>
            {
                Module.Initialize(Host);
                // The dialog is read from the private field _MethodGUI; if that field is renamed,
                // GetField returns null and every test fails in its constructor.
                Dialog = (ZenbeFen.SDKModule.MethodGUI.MethodGUI)typeof(MethodGUIBO)
                    .GetField("_MethodGUI", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Module);
                Pump();
            });
        }

        public void Dispose()
        {
            Ui.Run(() =>
            {
                // Release runs only once, even if the test already released the module.
                if (!_bReleased)
                {
                    Release();
                }
                Dialog.Dispose();
            });
            Console.SetOut(_console);
        }

        protected void Release()
        {
            Module.Release();
            _bReleased = true;
            Pump();
        }

        /// <summary>Writes a host variable as the host's method engine would, then lets the jobs run.</summary>
        protected void Put(string strName, object objValue)
        {
            Host.Write(enumSDKAccessType.enumSDKAccessType_Online, strName.StartsWith("__") ? strName : G + strName, objValue);
            Pump();
        }

        protected static void Pump()
        {
            // A fixed five rounds of DoEvents, so work that posts more work runs a few levels
            // deep, not until the queue is empty.
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
            }
        }

        protected static void PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                Thread.Sleep(10);
                Pump();
            }
            Assert.True(condition(), "timed out");
        }

        protected T Find<T>(string strName) where T : Control
        {
            return (T)Dialog.Controls.Find(strName, true).Single();
        }

        protected void Click(string strButton)
        {
            Find<Button>(strButton).PerformClick();
            Pump();
        }

        /// <summary>The values written to GUISTATUS_ENUM so far, e.g. "1 2 3".</summary>
        protected string Statuses()
        {
            // The value is the fourth space-separated word: "Online " + G + "GUISTATUS_ENUM = 3
            // (Int32)" gives 3.
            return string.Join(" ", Lines().Where(l => l.StartsWith("Online " + G + "GUISTATUS_ENUM = "))
                .Select(l => l.Split(' ')[3]));
        }

        /// <summary>The lines the host printed since the last call.</summary>
        protected string[] NewLines()
        {
            // Lines re-parses all output on each call; the count read so far marks where the next
            // call starts.
            string[] astrLines = Lines().Skip(_iLinesRead).ToArray();
            _iLinesRead += astrLines.Length;
            return astrLines;
        }

        private string[] Lines()
        {
            return _output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
