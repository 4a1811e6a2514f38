// Stand-in for the outside automatic tests program that Run tests starts with the campaign
// file's path. The real one drives the PLC software and the devices, which can't be had here;
// this one reads the campaign with the project's own model and prints one line per action.
namespace AutomaticTestsProgram
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using JaldeMex.Automation.SoMachineBasic.AutomaticTests;

    public static class Program
    {
        public static int Main(string[] args)
        {
            TestParameters testParameters;
            using (var textReader = new StreamReader(args[0]))
            {
                testParameters = (TestParameters)new XmlSerializer(typeof(TestParameters)).Deserialize(textReader);
            }

            foreach (var action in testParameters.Actions)
            {
                Console.WriteLine("{0}; {1}; {2}; {3}; {4}",
                    action.NameOfTheAction,
                    action.CpuReference,
                    action.ManagementLevel,
                    DescribeConnection(action.ConnectionConfiguration),
                    string.Join(", ", action.InputsDirectories.Select(i => i.Path + (i.KoFlag ? " (KO)" : " (OK)"))));
            }

            return 0;
        }

        private static string DescribeConnection(ConnectionConfiguration connectionConfiguration)
        {
            var ethernet = connectionConfiguration as EthernetConnectionConfiguration;
            if (ethernet != null)
            {
                return "Ethernet " + ethernet.IpAddress;
            }

            var com = connectionConfiguration as ComConnectionConfiguration;
            if (com != null)
            {
                return "Serial port " + com.PortNumber;
            }

            return connectionConfiguration is UsbConnectionConfiguration ? "USB" : "no connection";
        }
    }
}
