/*
 * Tests that the import fetches its source over FTP, FTPS and HTTP. Each test starts a python3
 * server on a free loopback port, serving its own work folder, and writes the product list into
 * that folder. It then points the Import section of the ini at the server and runs the whole
 * import. It checks the exported PLU row, or, when the fetch fails, that the last message is the
 * fetch error prompt. The FTPS test also makes a self-signed certificate and adds it to Mono's
 * user store for the run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BrasaLor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Fetching over FTP, FTPS and HTTP from servers started on 127.0.0.1, each run through the
    /// whole import.
    /// </summary>
    public class FetchTests : ProgramFolderTest
    {
        /// <summary>
        /// A header line and one product; AssertImported expects 199 to come out as 1.99 and 0700
        /// as 7.
        /// </summary>
        private const string Products = "plu,name,price,unit,sell,dep,text\n1001,Apple,199,kg,0700,5,Fresh apples\n";

        /// <summary>
        /// A server process of Debian's python3, ended on Dispose.
        /// </summary>
        private sealed class Server : IDisposable
        {
            private readonly Process _process;
            public readonly int Port;

            public Server(string folder, string arguments)
            {
                // Binding to port 0 lets the system pick a free port; the listener is stopped
                // again so that the server can bind that number.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                // The {0} in the arguments is replaced by the chosen port.
                ProcessStartInfo start = new ProcessStartInfo("/usr/bin/python3", string.Format(arguments, Port));
                start.WorkingDirectory = folder;
                start.UseShellExecute = false;
                _process = Process.Start(start);
                // Waits up to 100 tries of 100 ms, about ten seconds, for a connection to succeed.
                // Otherwise it kills the process and throws.
                for (int i = 0; i < 100; i++)
                {
                    try
                    {
                        using (new TcpClient("127.0.0.1", Port))
                        {
                            // Returning inside the using closes the probe connection at once; the
                            // server is known to be listening.
                            return;
                        }
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(100);
                    }
                }
                Dispose();
                throw new TimeoutException(arguments);
            }

            public void Dispose()
            {
                _process.Kill();
                _process.WaitForExit();
            }
        }

        private void Fetch(string method, string url, string user, string password)
        {
            // The file goes into Work, which is the server's working folder, so the server can
            // hand it out under the name set in SourceFileName.
            File.WriteAllText(Path.Combine(Work, "products.csv"), Products);
            SetIni("FetchMethod", method);
            SetIni("URL", url);
            SetIni("SourceFileName", "products.csv");
            SetIni("UserName", user);
            SetIni("Password", password);
        }

        /// <summary>
        /// Runs the import and checks the exported row, or the fetch error.
        /// </summary>
        private void AssertImported(bool fetched)
        {
            Assert.Equal(fetched, RunImport());
            if (fetched)
            {
                Assert.Equal("1001,Apple,1.99,,0,0,0,7,,5,1001", Export("PLU").Single());
            }
            else
            {
                Assert.Equal(MulUtilty.GetPrompt("Str_GetFileErr"), Messages.Last());
            }
        }

        private Server Ftp(string certificate)
        {
            // The script path is quoted; the port follows, and then the certificate argument,
            // which is empty for plain FTP.
            return new Server(Work, "\"" + Path.Combine(Dir, "data", "ftpserver.py") + "\" {0} " + certificate);
        }

        [Fact]
        public void FtpFetchWithTheConfiguredUser()
        {
            using (Server server = Ftp(""))
            {
                Fetch("Ftp", "ftp://127.0.0.1:" + server.Port, "lorrero", "secret");
                AssertImported(true);

                // The same server and file with a wrong password must make the fetch, and so
                // RunImport, fail.
                SetIni("Password", "wrong");
                AssertImported(false);
            }
        }

        private static void Run(string program, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
        }

        [Fact]
        public void FtpsFetchWithATrustedCertificate()
        {
            string key = Path.Combine(Work, "key.pem");
            string certificate = Path.Combine(Work, "cert.pem");
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=127.0.0.1 -addext subjectAltName=IP:127.0.0.1 -keyout \"" + key + "\" -out \"" + certificate + "\"");

            // Mono trusts what cert-sync puts into the user's store; the files it adds are removed
            // again afterwards.
            string store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono");
            Directory.CreateDirectory(store);
            string[] before = Directory.GetFiles(store, "*", SearchOption.AllDirectories);
            Run("cert-sync", "--quiet --user \"" + certificate + "\"");
            // The key is appended only after cert-sync has read the file, so the server gets
            // certificate and key in one file.
            File.AppendAllText(certificate, File.ReadAllText(key));
            try
            {
                using (Server server = Ftp("\"" + certificate + "\""))
                {
                    Fetch("Ftp", "ftp://127.0.0.1:" + server.Port, "lorrero", "secret");
                    SetIni("EnableSsl", "1");
                    AssertImported(true);
                }
            }
            finally
            {
                // Only files that were not in the store before are deleted, so certificates the
                // user already had stay.
                foreach (string added in Directory.GetFiles(store, "*", SearchOption.AllDirectories).Except(before))
                {
                    File.Delete(added);
                }
            }
        }

        [Fact]
        public void HttpFetchAndMissingFile()
        {
            // Python's http.server serves Work on the chosen port, bound to loopback only.
            using (Server server = new Server(Work, "-m http.server {0} --bind 127.0.0.1"))
            {
                Fetch("Http", "http://127.0.0.1:" + server.Port, "", "");
                AssertImported(true);

                // The server answers a missing file with an error, so the fetch fails and the
                // error prompt is the last message.
                SetIni("SourceFileName", "missing.csv");
                AssertImported(false);
            }
        }
    }
}
