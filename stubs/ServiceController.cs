/*
 * Stand-in for the Windows service control manager (System.ServiceProcess.ServiceController),
 * which Mono on Linux doesn't have: its ServiceController throws NotImplementedException.
 * MupdaterGui compiles this file in place of the System.ServiceProcess reference when the OS
 * isn't Windows_NT. The services and their status live in the text file named by the environment
 * variable SCM_SERVICES, one "<name> <status>" a line, e.g. "WMCoreService Running"; Stop and
 * Start rewrite the service's line. Without the variable or the file there are no services.
 */
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController
    {
        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        public ServiceControllerStatus Status
        {
            get
            {
                string[] line = ReadServices().FirstOrDefault(s => s[0] == ServiceName);
                if (line == null)
                {
                    throw new InvalidOperationException("Service " + ServiceName + " was not found.");
                }
                return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), line[1]);
            }
        }

        public static ServiceController[] GetServices()
        {
            return ReadServices().Select(s => new ServiceController(s[0])).ToArray();
        }

        public void Start()
        {
            WriteStatus(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            WriteStatus(ServiceControllerStatus.Stopped);
        }

        /// <summary>
        /// Polls the status until it is the desired one; throws when the timeout passes first.
        /// </summary>
        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now >= end)
                {
                    throw new TimeoutException("Service " + ServiceName + " did not reach " + desiredStatus + ".");
                }
                Thread.Sleep(250);
            }
        }

        private static string[][] ReadServices()
        {
            string path = Environment.GetEnvironmentVariable("SCM_SERVICES");
            if (path == null || !File.Exists(path))
            {
                return new string[0][];
            }
            return File.ReadAllLines(path).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Where(s => s.Length == 2).ToArray();
        }

        private void WriteStatus(ServiceControllerStatus status)
        {
            File.WriteAllLines(Environment.GetEnvironmentVariable("SCM_SERVICES"),
                ReadServices().Select(s => s[0] + " " + (s[0] == ServiceName ? status.ToString() : s[1])).ToArray());
        }
    }
}
