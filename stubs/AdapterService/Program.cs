// STAND-IN: plays the display driver's adapter data service and the driver that owns each
// adapter's registry key, which can't be had here. It serves the named pipes VoodooTools asks
// and creates the keys it points to; it is not the real service.
//
// Usage: mono AdapterService.exe "Voodoo5 5500 AGP" "Voodoo3 3000"   (one name per adapter)
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace AdapterService
{
    public static class Program
    {
        /// <summary>
        /// Adapter n keeps its key at this path plus n, under Registry.LocalMachine.
        /// </summary>
        public const string KeyPath = "SOFTWARE\\AdapterServiceStub\\Adapter";

        public static void Main(string[] args)
        {
            string[] replies = new string[args.Length + 1];
            replies[0] = "Count: " + args.Length + "\r\n";
            for (int i = 0; i < args.Length; i++)
            {
                string keyPath = KeyPath + (i + 1);
                CreateAdapterKey(keyPath, args[i]);
                replies[i + 1] = args[i] + " Key: \\Registry\\Machine\\" + keyPath + "\r\n";
            }

            for (int i = 0; i < replies.Length; i++)
            {
                string pipeName = "TeltevoAdapterDataPipe" + (i == 0 ? "" : i.ToString());
                string reply = replies[i];
                new Thread(() => Serve(pipeName, reply)).Start();
            }
            Console.WriteLine("Serving " + args.Length + " adapter(s); stop with Ctrl+C.");
        }

        /// <summary>
        /// Does what the driver does at install: the adapter's key, its name as UTF-16LE text
        /// ending in a two-byte null, and the subkeys the settings live in.
        /// </summary>
        private static void CreateAdapterKey(string keyPath, string name)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath);
            key.SetValue("HardwareInformation.AdapterString", Encoding.Unicode.GetBytes(name + "\0"), RegistryValueKind.Binary);
            foreach (string subKey in new string[] { "D3D", "Glide", "Default" })
            {
                key.CreateSubKey(subKey).Close();
            }
            // Written to disk at once, so that the program, another process, finds it.
            key.Flush();
            key.Close();
        }

        /// <summary>
        /// Greets each caller, reads its one line, answers in one write, and serves the pipe again.
        /// </summary>
        private static void Serve(string pipeName, string reply)
        {
            while (true)
            {
                using (NamedPipeServerStream pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut))
                {
                    pipe.WaitForConnection();
                    StreamReader reader = new StreamReader(pipe);
                    Write(pipe, "TeltevoAdapterServer\r\n");
                    reader.ReadLine();
                    Write(pipe, reply);
                    // Waits until the caller hangs up, so the reply is read before the pipe closes.
                    while (reader.Read() != -1)
                    {
                    }
                }
            }
        }

        private static void Write(Stream pipe, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            pipe.Write(bytes, 0, bytes.Length);
            pipe.Flush();
        }
    }
}
