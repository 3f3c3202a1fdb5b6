/*
 * RunningApp starts the program's real entry point on a thread of its own and reaches its private
 * fields by reflection; Page plays a web page on the print service's WebSocket, LabelServer serves
 * a hand-built two-page PDF over local HTTP, and Cups drives the CUPS tools and reads what
 * cups-pdf writes. The tests share one port, one settings file and one print queue, so the
 * assembly attribute runs them one at a time.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Newtonsoft.Json.Linq;
using PdfiumViewer;
using WebSocketSharp;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObtaNo.Tests
{
    /// <summary>Runs the exe's entry point on a UI thread of its own, as the runtime does, until Dispose exits it.</summary>
    internal sealed class RunningApp : IDisposable
    {
        public static readonly string ConfigPath = Path.Combine(AppContext.BaseDirectory, "Data", "config.secure");
        private static readonly Type ProgramType = typeof(MainForm).Assembly.GetType("ObtaNo.Program");
        private readonly Thread thread;

        public RunningApp(bool keepConfig = false)
        {
            if (!keepConfig) File.Delete(ConfigPath);
            // Resetting ServiceProvider makes the Wait below return this run's provider, not one
            // left by an earlier test.
            ProgramType.GetProperty("ServiceProvider").SetValue(null, null);
            var main = ProgramType.Assembly.EntryPoint;
            // Invoke passes no arguments, so the entry point must take none; a Main with a string
            // array parameter would throw.
            thread = new Thread(() => main.Invoke(null, null));
            // As the runtime does, the thread takes the apartment that the entry point asks for.
            thread.SetApartmentState(main.IsDefined(typeof(STAThreadAttribute), false) ? ApartmentState.STA : ApartmentState.MTA);
            thread.Start();
            var provider = Wait(() => (IServiceProvider)ProgramType.GetProperty("ServiceProvider").GetValue(null));
            Form = (MainForm)provider.GetService(typeof(MainForm));
            Services = provider;
            Wait(() => Form.IsHandleCreated && Form.Visible);
        }

        public MainForm Form { get; }
        public IServiceProvider Services { get; }
        public bool Running => thread.IsAlive;
        public PrintControl Screen => (PrintControl)Field<Control>(Form, "contentPanel").Controls[0];

        /// <summary>
        /// Both overloads run the delegate on the UI thread through Form.Invoke, block until it
        /// ends and rethrow its exceptions here.
        /// </summary>
        public T Ui<T>(Func<T> action) => (T)Form.Invoke(action);
        public void Ui(Action action) => Form.Invoke(action);

        public void Dispose()
        {
            // Exit is invoked only while the thread lives, since a program already ended through
            // the tray has no UI thread left; the program then has 30 seconds to end.
            if (thread.IsAlive) Ui(Application.Exit);
            Assert.True(thread.Join(30000), "the program did not end");
        }

        /// <summary>
        /// Only fields declared on the owner's own runtime type are found; a missing or base-class
        /// field gives null from GetField and so a NullReferenceException.
        /// </summary>
        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        public static T Wait<T>(Func<T> probe, int seconds = 30)
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed.TotalSeconds < seconds)
            {
                var value = probe();
                // A bool result counts when true, any other when not null, and that value is
                // returned; the probe runs every 100 ms, so about 300 times in the default 30
                // seconds before TimeoutException.
                if (value is bool done ? done : value != null) return value;
                Thread.Sleep(100);
            }
            throw new TimeoutException("waited in vain");
        }
    }

    /// <summary>A web page's side of the print service.</summary>
    internal static class Page
    {
        public static bool Connects(string origin)
        {
            // Open after Connect means the service accepted the handshake for this Origin header;
            // 51826 and /print are the address the tests expect the service on.
            using var ws = new WebSocket("ws://127.0.0.1:51826/print") { Origin = origin };
            ws.Connect();
            return ws.ReadyState == WebSocketState.Open;
        }

        public static List<JObject> Ask(int answers, params string[] messages)
        {
            // Answers arrive on websocket-sharp's message event and are taken in arrival order,
            // each within 60 seconds; any beyond the count asked for are ignored.
            var received = new BlockingCollection<string>();
            using var ws = new WebSocket("ws://127.0.0.1:51826/print") { Origin = "http://localhost" };
            ws.OnMessage += (s, e) => received.Add(e.Data);
            ws.Connect();
            foreach (var message in messages) ws.Send(message);
            var list = new List<JObject>();
            while (list.Count < answers)
            {
                Assert.True(received.TryTake(out var answer, 60000), "no answer");
                list.Add(JObject.Parse(answer));
            }
            return list;
        }

        public static JObject PrintLabel(string taskId, string labelUrl, string printerName) =>
            Ask(1, new JObject
            {
                ["Action"] = "PrintLabel",
                ["Data"] = new JObject { ["PrintTaskId"] = taskId, ["LabelUrl"] = labelUrl, ["PrinterName"] = printerName }.ToString(),
            }.ToString())[0];
    }

    /// <summary>Serves a two-page label PDF (a portrait and a landscape page) at Url; other paths answer 404.</summary>
    internal sealed class LabelServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public LabelServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Root = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(Root);
            listener.Start();
            Task.Run(Serve);
        }

        public string Root { get; }
        public string Url => Root + "label.pdf";

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                if (context.Request.Url.AbsolutePath == "/label.pdf")
                {
                    var pdf = TwoPagePdf();
                    context.Response.ContentType = "application/pdf";
                    context.Response.OutputStream.Write(pdf, 0, pdf.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        private static byte[] TwoPagePdf()
        {
            // Object 3 is a 288 by 432 point portrait page and object 4 the landscape 432 by 288,
            // both drawing stream 5; Length 22 is the byte count of 0 g 20 20 100 100 re f, a
            // filled black square.
            var objects = new[]
            {
                "<</Type/Catalog/Pages 2 0 R>>",
                "<</Type/Pages/Kids[3 0 R 4 0 R]/Count 2>>",
                "<</Type/Page/Parent 2 0 R/MediaBox[0 0 288 432]/Contents 5 0 R>>",
                "<</Type/Page/Parent 2 0 R/MediaBox[0 0 432 288]/Contents 5 0 R>>",
                "<</Length 22>>stream\n0 g 20 20 100 100 re f\nendstream",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Length; i++)
            {
                // Every character is ASCII, so the builder's length before each object equals the
                // byte offset the cross-reference table needs.
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = pdf.Length;
            // Entry 0 is the free head with generation 65535; each entry after it is 20 bytes: a
            // ten-digit offset, a space, a five-digit generation, a space, n, a space and a
            // newline.
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            offsets.ForEach(o => pdf.Append($"{o:D10} 00000 n \n"));
            pdf.Append($"trailer\n<</Size {objects.Length + 1}/Root 1 0 R>>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        public void Dispose() => listener.Close();
    }

    /// <summary>The printer stand-in: CUPS with cups-pdf, which writes each job into ~/PDF.</summary>
    internal static class Cups
    {
        private static readonly string Output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>The files of every job printed so far, once the queue is empty.</summary>
        public static string[] Printed()
        {
            // lpstat -o prints nothing once no job is queued, so files are listed only then.
            RunningApp.Wait(() => Run("lpstat", "-o") == "");
            return Directory.Exists(Output) ? Directory.GetFiles(Output, "*.pdf") : new string[0];
        }

        /// <summary>Page sizes, in points, of the first job printed after <paramref name="before"/>.</summary>
        public static IList<SizeF> NextJob(string[] before) => RunningApp.Wait(() =>
        {
            // A null, when no new file exists or pdfium cannot read it yet, makes Wait try again,
            // for up to 90 seconds.
            var file = Printed().Except(before).FirstOrDefault();
            if (file == null) return null;
            try
            {
                using var document = PdfDocument.Load(new MemoryStream(File.ReadAllBytes(file)));
                return document.PageSizes;
            }
            catch (IOException)
            {
                return null; // still being written
            }
        }, 90);

        public static void AddPrinter(string name) => Run("lpadmin", $"-p {name} -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd");

        public static void RemovePrinter(string name) => Run("lpadmin", $"-x {name}");

        private static string Run(string command, string arguments)
        {
            var start = new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using var process = Process.Start(start);
            // Output is read to the end before WaitForExit so a full pipe cannot stall the
            // command; any exit code but 0 fails the test at once.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output.Trim();
        }
    }
}
