// Stand-in for a mail server, which the command-line run's email can't reach here; not a real
// mail server. An SMTP receiver on 127.0.0.1 that speaks enough SMTP for System.Net.Mail.SmtpClient
// (EHLO/HELO, AUTH LOGIN/PLAIN accepted as they come, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT)
// and stores each message it gets as a .eml file in a folder. It delivers nothing further.
// Usage: mono MailServerStub.exe FOLDER [PORT]   (default port 2525; stop it with Ctrl+C)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MailServerStub
{
    public class Program
    {
        // Latin-1 maps every byte to one char and back, so the message is stored byte for byte.
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private static int messageCount;

        public static void Main(string[] args)
        {
            string folder = args[0];
            int port = args.Length > 1 ? int.Parse(args[1]) : 2525;
            Directory.CreateDirectory(folder);

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Receiving mail at 127.0.0.1:" + port + " into " + Path.GetFullPath(folder));
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Serve(client.GetStream(), folder);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Connection lost: " + e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Holds one SMTP session: answers each command line and stores each message it gets.
        /// </summary>
        private static void Serve(NetworkStream stream, string folder)
        {
            StreamReader reader = new StreamReader(stream, Latin1);
            StreamWriter writer = new StreamWriter(stream, Latin1) { NewLine = "\r\n", AutoFlush = true };
            writer.WriteLine("220 127.0.0.1 MailServerStub ready");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string command = line.ToUpperInvariant();
                if (command.StartsWith("EHLO"))
                {
                    writer.WriteLine("250-127.0.0.1");
                    writer.WriteLine("250 AUTH LOGIN PLAIN");
                }
                else if (command.StartsWith("AUTH LOGIN"))
                {
                    // The user name may come with the command; the password always comes on its own line.
                    if (command.Trim() == "AUTH LOGIN")
                    {
                        writer.WriteLine("334 VXNlcm5hbWU6");
                        reader.ReadLine();
                    }
                    writer.WriteLine("334 UGFzc3dvcmQ6");
                    reader.ReadLine();
                    writer.WriteLine("235 Authentication successful");
                }
                else if (command.StartsWith("AUTH PLAIN"))
                {
                    if (command.Trim() == "AUTH PLAIN")
                    {
                        writer.WriteLine("334 ");
                        reader.ReadLine();
                    }
                    writer.WriteLine("235 Authentication successful");
                }
                else if (command.StartsWith("HELO") || command.StartsWith("MAIL FROM:") || command.StartsWith("RCPT TO:")
                    || command.StartsWith("RSET") || command.StartsWith("NOOP"))
                {
                    writer.WriteLine("250 OK");
                }
                else if (command.StartsWith("DATA"))
                {
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    StringBuilder message = new StringBuilder();
                    while ((line = reader.ReadLine()) != ".")
                    {
                        // A leading dot was doubled by the sender (dot-stuffing); take one off.
                        message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                    }
                    string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + ++messageCount + ".eml");
                    File.WriteAllText(file, message.ToString(), Latin1);
                    Console.WriteLine("Stored " + file);
                    writer.WriteLine("250 OK stored");
                }
                else if (command.StartsWith("QUIT"))
                {
                    writer.WriteLine("221 Bye");
                    return;
                }
                else
                {
                    writer.WriteLine("502 Command not implemented");
                }
            }
        }
    }
}
