// Stand-in for the game's servers, and the http proxy that takes the game's payment-verification posts, console start: parses --port, --replies and --until-stdin-closes, then runs a ReplyServer on 127.0.0.1.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        const string Usage = "usage: GameServer [--port N] [--replies <replies.json>] [--until-stdin-closes]\n"
            + "  --port N               port on 127.0.0.1 (0, the default, takes any free port)\n"
            + "  --replies <path>       JSON object: command name -> reply object, or array of reply objects\n"
            + "  --until-stdin-closes   stop when standard input closes (otherwise run until killed)";

        public static int Main(string[] args)
        {
            int port = 0;
            string repliesPath = null;
            bool untilStdinCloses = false;

            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port":
                        if (i + 1 >= args.Length || !int.TryParse(args[i + 1], out port) || port < 0 || port > 65535)
                            return Fail("--port needs a number from 0 to 65535");
                        i++;
                        break;
                    case "--replies":
                        if (i + 1 >= args.Length)
                            return Fail("--replies needs a path");
                        repliesPath = args[++i];
                        break;
                    case "--until-stdin-closes":
                        untilStdinCloses = true;
                        break;
                    case "-h":
                    case "--help":
                        Console.WriteLine(Usage);
                        return 0;
                    default:
                        return Fail("unknown argument " + args[i]);
                }
            }

            ReplyServer server;
            try
            {
                string repliesJson = repliesPath == null ? null : File.ReadAllText(repliesPath);
                server = new ReplyServer(repliesJson);
            }
            catch (Exception e)
            {
                return Fail("cannot read the replies " + repliesPath + ": " + e.Message);
            }

            int boundPort;
            try
            {
                boundPort = server.Start(port);
            }
            catch (Exception e)
            {
                return Fail("cannot listen on 127.0.0.1:" + port + ": " + e.Message);
            }

            Console.WriteLine("GameServer> listening on 127.0.0.1:" + boundPort
                + (repliesPath == null ? " (no replies file)" : " (replies from " + repliesPath + ")"));

            if (untilStdinCloses)
            {
                while (Console.In.ReadLine() != null)
                {
                }
                Console.WriteLine("GameServer> stdin closed, stopping");
                server.Stop();
                return 0;
            }

            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static int Fail(string message)
        {
            Console.Error.WriteLine("GameServer: " + message);
            Console.Error.WriteLine(Usage);
            return 2;
        }
    }
}
