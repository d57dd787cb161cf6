// Stand-in for Node.FtpServer, the FTP server library the panel's FTP tool derives from. A small
// FTP server of its own: it listens on the given port of 127.0.0.1, answers the commands a plain
// client sends (passive mode only) and hands login, listing, fetching, storing and deleting to the
// subclass.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Node
{
    public abstract class FtpServer : IDisposable
    {
        TcpListener listener;
        readonly List<TcpClient> clients = new List<TcpClient>();

        protected abstract bool Login(string username, string password);
        protected abstract void List(string pathname, TextWriter output);
        protected abstract void Retreive(string pathname, Stream output);
        protected abstract void Store(string pathname, Stream input);
        protected abstract void Delete(string pathname);

        /// <summary>Writes one line of a listing, as "ls -l" shows a file.</summary>
        protected void WriteFileInfo(TextWriter output, long size, DateTime date, string name)
        {
            string time = date.ToString(date > DateTime.Now.AddMonths(-6) ? "MMM dd HH:mm" : "MMM dd  yyyy", CultureInfo.InvariantCulture);
            output.WriteLine("-rw-r--r-- 1 ftp ftp " + size.ToString().PadLeft(10) + " " + time + " " + name);
        }

        public void Listen(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start(listener);
        }

        void Accept(object state)
        {
            try
            {
                while (true)
                    new Thread(Serve) { IsBackground = true }.Start(((TcpListener)state).AcceptTcpClient());
            }
            catch (Exception)
            {
                // the listener was stopped
            }
        }

        void Serve(object state)
        {
            TcpClient client = (TcpClient)state;
            lock (clients)
                clients.Add(client);
            TcpListener passive = null;
            string user = null, cwd = "/";
            bool loggedIn = false;
            try
            {
                StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                writer.WriteLine("220 Ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int space = line.IndexOf(' ');
                    string command = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
                    string argument = space < 0 ? "" : line.Substring(space + 1);
                    if ((command == "LIST" || command == "NLST") && argument.StartsWith("-"))
                        argument = "";      // options of "ls"
                    string path = argument.StartsWith("/") ? argument : cwd.TrimEnd('/') + "/" + argument;
                    if (path.Length > 1)
                        path = path.TrimEnd('/');
                    if (!loggedIn && command != "USER" && command != "PASS" && command != "QUIT")
                    {
                        writer.WriteLine("530 Not logged in");
                        continue;
                    }
                    try
                    {
                        switch (command)
                        {
                            case "USER":
                                user = argument;
                                loggedIn = false;
                                writer.WriteLine("331 Password required");
                                break;
                            case "PASS":
                                loggedIn = user != null && Login(user, argument);
                                writer.WriteLine(loggedIn ? "230 Logged in" : "530 Login incorrect");
                                break;
                            case "SYST":
                                writer.WriteLine("215 UNIX Type: L8");
                                break;
                            case "FEAT":
                                writer.WriteLine("211-Features:\r\n PASV\r\n EPSV\r\n211 End");
                                break;
                            case "PWD":
                                writer.WriteLine("257 \"" + cwd + "\" is the current directory");
                                break;
                            case "CWD":
                                cwd = path;
                                writer.WriteLine("250 Directory changed");
                                break;
                            case "TYPE":
                            case "NOOP":
                                writer.WriteLine("200 OK");
                                break;
                            case "PASV":
                            case "EPSV":
                                if (passive != null)
                                    passive.Stop();
                                IPAddress address = ((IPEndPoint)client.Client.LocalEndPoint).Address;
                                passive = new TcpListener(address, 0);
                                passive.Start();
                                int port = ((IPEndPoint)passive.LocalEndpoint).Port;
                                if (command == "EPSV")
                                    writer.WriteLine("229 Entering Extended Passive Mode (|||" + port + "|)");
                                else
                                    writer.WriteLine("227 Entering Passive Mode (" + address.ToString().Replace('.', ',') + "," + (port >> 8) + "," + (port & 255) + ")");
                                break;
                            case "LIST":
                            case "NLST":
                            case "RETR":
                            case "STOR":
                                if (passive == null || !passive.Server.Poll(10000000, SelectMode.SelectRead))
                                {
                                    writer.WriteLine("425 No data connection");
                                    break;
                                }
                                using (TcpClient data = passive.AcceptTcpClient())
                                {
                                    passive.Stop();
                                    passive = null;
                                    writer.WriteLine("150 Opening data connection");
                                    Stream stream = data.GetStream();
                                    if (command == "RETR")
                                        Retreive(path, stream);
                                    else if (command == "STOR")
                                        Store(path, stream);
                                    else
                                    {
                                        StringWriter listing = new StringWriter { NewLine = "\r\n" };
                                        List(path, listing);
                                        string text = listing.ToString();
                                        if (command == "NLST")
                                            text = Regex.Replace(text, @"^(\S+ +){8}", "", RegexOptions.Multiline);
                                        byte[] bytes = Encoding.UTF8.GetBytes(text);
                                        stream.Write(bytes, 0, bytes.Length);
                                    }
                                }
                                writer.WriteLine("226 Transfer complete");
                                break;
                            case "DELE":
                                Delete(path);
                                writer.WriteLine("250 Deleted");
                                break;
                            case "QUIT":
                                writer.WriteLine("221 Bye");
                                return;
                            default:
                                writer.WriteLine("502 Command not implemented");
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        writer.WriteLine("550 " + ex.Message.Replace("\r", " ").Replace("\n", " "));
                    }
                }
            }
            catch (Exception)
            {
                // the connection was closed
            }
            finally
            {
                if (passive != null)
                    passive.Stop();
                client.Close();
                lock (clients)
                    clients.Remove(client);
            }
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (listener != null)
                listener.Stop();
            lock (clients)
                foreach (TcpClient client in clients.ToArray())
                    client.Close();
        }
    }
}
