/*
 * Round-trips a campaign through XmlSerializer, all in memory with StringWriter and StringReader.
 * It has three actions, one for each kind of connection: Ethernet, USB and serial. The read-back
 * copy is checked field by field, and each connection must come back as its own concrete type, not
 * just the base ConnectionConfiguration.
 */
namespace AutomaticTestsGui.Tests
{
    using System.IO;
    using System.Xml.Serialization;
    using JaldeMex.Automation.SoMachineBasic.AutomaticTests;
    using Xunit;

    public class TestParametersTests
    {
        [Fact]
        public void ACampaignWithEveryConnectionGoesThroughXmlAndBack()
        {
            var testParameters = new TestParameters { OutputDirectory = "Output", Culture = "fr-FR" };
            // The first action fills in every field, including an input directory with KO set, so
            // each one is checked after reading.
            testParameters.Actions.Add(new TestGeneratedBinaries
            {
                NameOfTheAction = "Ethernet",
                CpuReference = "CPU-TEST-1",
                ManagementLevel = "Level 1",
                IncludeMetadatas = false,
                CleanReferences = true,
                ConnectionConfiguration = new EthernetConnectionConfiguration { IpAddress = "127.0.0.7" },
                InputsDirectories = { new InputDirectory { Path = "Base/A", KoFlag = true } }
            });
            // The USB connection has no fields of its own, so only its type shows it survived.
            testParameters.Actions.Add(new TestGeneratedBinaries { ConnectionConfiguration = new UsbConnectionConfiguration() });
            testParameters.Actions.Add(new TestGeneratedBinaries
            {
                ConnectionConfiguration = new ComConnectionConfiguration { PortNumber = "3", BaudRate = ComConnectionConfigurationBaudRate.Item19200 }
            });

            // The serializer is built for the root type only. Derived connection types can be
            // written and read back only if they are declared to it, which the IsType checks below
            // depend on.
            var serializer = new XmlSerializer(typeof(TestParameters));
            var writer = new StringWriter();
            serializer.Serialize(writer, testParameters);
            var read = (TestParameters)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal("Output", read.OutputDirectory);
            Assert.Equal("fr-FR", read.Culture);
            Assert.Equal(3, read.Actions.Count);
            // The action order must be kept, since the checks below find each action by its index.
            var ethernet = Assert.IsType<TestGeneratedBinaries>(read.Actions[0]);
            Assert.Equal("Ethernet", ethernet.NameOfTheAction);
            Assert.Equal("CPU-TEST-1", ethernet.CpuReference);
            Assert.Equal("Level 1", ethernet.ManagementLevel);
            Assert.False(ethernet.IncludeMetadatas);
            Assert.True(ethernet.CleanReferences);
            Assert.Equal("127.0.0.7", Assert.IsType<EthernetConnectionConfiguration>(ethernet.ConnectionConfiguration).IpAddress);
            var input = Assert.Single(ethernet.InputsDirectories);
            Assert.Equal("Base/A", input.Path);
            Assert.True(input.KoFlag);
            Assert.IsType<UsbConnectionConfiguration>(read.Actions[1].ConnectionConfiguration);
            var com = Assert.IsType<ComConnectionConfiguration>(read.Actions[2].ConnectionConfiguration);
            Assert.Equal("3", com.PortNumber);
            Assert.Equal(ComConnectionConfigurationBaudRate.Item19200, com.BaudRate);
        }
    }
}
