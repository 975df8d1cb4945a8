// Stand-in for the FixtureLine setup program that Dallevik web serves. start.sh compiles it into
// stubs/web/content/FixtureLineSetup.exe; when the Download link starts it, it only writes a line
// into the host log named by FIXTURELINE_HOST_LOG (stubs/run/host.log).
using System;
using System.IO;

static class FixtureLineSetup
{
    static void Main(string[] args)
    {
        string hostLog = Environment.GetEnvironmentVariable("FIXTURELINE_HOST_LOG");
        if (!string.IsNullOrEmpty(hostLog))
            File.AppendAllText(hostLog, "FixtureLineSetup.exe started " + string.Join(" ", args) + Environment.NewLine);
    }
}
