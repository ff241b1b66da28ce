// The example host: it loads MethodGUIBO against the stand-in host and applies the lines typed on
// standard input to the host's variables, as the host's method engine would.
using System;
using System.Threading;
using System.Windows.Forms;
using SDKTYPELIBLib;
using ZenbeFen.SDKModule.MethodGUI;

static class Program
{
    [STAThread]
    static void Main()
    {
        // Installed before the host and module are built, so anything that captures
        // SynchronizationContext.Current at construction, as the stub clsJobManager does, posts
        // its work to this thread's message loop.
        SynchronizationContext ui = new WindowsFormsSynchronizationContext();
        SynchronizationContext.SetSynchronizationContext(ui);
        HostSDKManager host = new HostSDKManager();
        MethodGUIBO module = new MethodGUIBO();
        module.Initialize(host);

        // Input is read on a background thread so the main thread stays free for the message loop;
        // Console.ReadLine returns null at end of input, which ends the loop.
        new Thread(() =>
        {
            string strLine;
            while ((strLine = Console.ReadLine()) != null)
            {
                try
                {
                    Apply(host, strLine);
                }
                catch (Exception e)
                {
                    // A bad line is reported and skipped, and the next line is still read.
                    Console.Error.WriteLine("{0}: {1}", strLine, e.Message);
                }
            }
            // Send runs Release and ExitThread on the UI thread and waits for them, so the module
            // is released there before Application.Run returns.
            ui.Send(state => { module.Release(); Application.ExitThread(); }, null);
        }) { IsBackground = true }.Start();
        Application.Run();
    }

    // put NAME TYPE VALUE | description NAME TEXT | initstring NAME TEXT | private on|off
    static void Apply(HostSDKManager host, string strLine)
    {
        // A count of 3 keeps the rest of the line whole: "put X Int32 5" gives "put", "X", "Int32
        // 5"; a line with too few words throws IndexOutOfRangeException, which the reader loop
        // catches.
        string[] astrWords = strLine.Split(new[] { ' ' }, 3);
        switch (astrWords[0])
        {
            case "put":
                string[] astrTypeValue = astrWords[2].Split(new[] { ' ' }, 2);
                Type type = Type.GetType("System." + astrTypeValue[0], true);
                host.Write(enumSDKAccessType.enumSDKAccessType_Online, astrWords[1], Convert.ChangeType(astrTypeValue.Length > 1 ? astrTypeValue[1] : "", type));
                break;
            case "description":
                host.SetDescription(astrWords[1], astrWords[2]);
                break;
            case "initstring":
                host.SetInitString(astrWords[1], astrWords[2]);
                break;
            case "private":
                host.PrivateDialog = astrWords[1] == "on";
                break;
            case "":
                break;
            default:
                throw new ArgumentException("unknown command " + astrWords[0]);
        }
    }
}
