/*
 * Tests the DAQmx providers against a simulated system held in a temporary file. The constructor
 * points DAQMX_SIMULATED_SYSTEM at the file, each test writes its lines before creating the
 * provider it checks, and Dispose clears the variable and deletes the file. List providers are
 * checked for their values, starting value, quoting and supported assembly. Expandable providers
 * are checked for their row names, row texts and per-row filtering.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using NationalInstruments.ParameterAssistant.DAQmxProviders;
using NationalInstruments.VSDesigner;
using Xunit;

// DAQMX_SIMULATED_SYSTEM is process-wide, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ProviderTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own file.
        /// GetTempFileName creates it empty, so a test that writes nothing sees an empty system.
        /// </summary>
        private readonly string _system = Path.GetTempFileName();

        public ProviderTests()
        {
            Environment.SetEnvironmentVariable("DAQMX_SIMULATED_SYSTEM", _system);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("DAQMX_SIMULATED_SYSTEM", null);
            File.Delete(_system);
        }

        private void WriteSystem(params string[] lines)
        {
            File.WriteAllLines(_system, lines);
        }

        [Theory]
        [InlineData(typeof(DAQmxDeviceProvider), "Devices")]
        [InlineData(typeof(DAQmxTaskProvider), "Tasks")]
        [InlineData(typeof(DAQmxScaleProvider), "Scales")]
        [InlineData(typeof(DAQmxSignalProvider), "Signals")]
        public void ListProviderOffersItsKindAndQuotesTheChoice(Type type, string kind)
        {
            // The file holds two names of each of the four kinds. For Tasks it holds "Tasks
            // Tasks1" and "Tasks Tasks2" among eight lines, so a provider that read another kind
            // would fail.
            WriteSystem(new[] { "Devices", "Tasks", "Scales", "Signals" }
                .SelectMany(other => new[] { other + " " + other + "1", other + " " + other + "2" }).ToArray());
            string[] names = { kind + "1", kind + "2" };

            ItemListProvider provider = (ItemListProvider)Activator.CreateInstance(type);

            Assert.Equal(names, provider.Values.Cast<string>());
            // Before any assignment, the value is the first name in file order.
            Assert.Equal(names[0], provider.Value);
            provider.Value = names[1];
            string quoted = "\"" + names[1] + "\"";
            // Each of the three languages is expected to give the same double-quoted literal.
            Assert.Equal(new[] { quoted, quoted, quoted },
                new[] { provider.CSharpExpression, provider.VbExpression, provider.CppExpression });
            Assert.Equal("NationalInstruments.DAQmx", provider.GetSupportedAssemblies().Single().Name);
            Assert.False(string.IsNullOrEmpty(provider.Category + provider.Name + provider.Description));
        }

        [Fact]
        public void GlobalChannelProviderHasSixRowsOfOneKindEach()
        {
            AssertRows(typeof(DAQmxGlobalChannelProvider), "GlobalChannels",
                new[] { "AnalogInput", "AnalogOutput", "CounterInput", "CounterOutput", "DigitalInput",
                    "DigitalOutput" },
                new[] { "AI Channels", "AO Channels", "CI Channels", "CO Channels", "DI Channels",
                    "DO Channels" },
                new[] { "an analog input", "an analog output", "a counter input", "a counter output",
                    "a digital input", "a digital output" });
        }

        [Fact]
        public void PhysicalChannelProviderHasElevenRowsOfOneKindEach()
        {
            AssertRows(typeof(DAQmxPhysicalChannelProvider), "PhysicalChannels",
                new[] { "AnalogInput", "AnalogOutput", "CounterInput", "CounterOutput", "DigitalInputLine",
                    "DigitalInputPort", "DigitalOutputLine", "DigitalOutputPort", "ExternalChannels",
                    "InternalChannels", "Switches" },
                new[] { "AI Channels", "AO Channels", "CI Channels", "CO Channels", "DILine Channels",
                    "DIPort Channels", "DOLine Channels", "DOPort Channels", "External Channels",
                    "Internal Channels", "Switch Channels" },
                new[] { "an analog input", "an analog output", "a counter input", "a counter output",
                    "a digital input line", "a digital input port", "a digital output line",
                    "a digital output port", "an external", "an internal", "a switch" });
        }

        [Fact]
        public void TerminalProviderHasAdvancedThenBasicRows()
        {
            AssertRows(typeof(DAQmxTerminalProvider), "Terminals", new[] { "Advanced", "Basic" },
                new[] { "Advanced", "Basic" }, new[] { "an advanced", "a basic" });
        }

        /// <summary>
        /// Writes one name of each filter into the system, creates the provider and checks each
        /// row's name, text and choices in order.
        /// </summary>
        private void AssertRows(Type type, string query, string[] filters, string[] rows, string[] phrases)
        {
            // Each line is filtered and carries a name of its own, for example
            // "PhysicalChannels/AnalogInput AnalogInput0". Row i can therefore pass only if it
            // asks for exactly its own filter.
            WriteSystem(filters.Select(filter => query + "/" + filter + " " + filter + "0").ToArray());
            ExpandableProvider provider = (ExpandableProvider)Activator.CreateInstance(type);

            PropertyDescriptor[] descriptors = provider.GetProperties().Cast<PropertyDescriptor>().ToArray();

            Assert.Equal(rows, descriptors.Select(descriptor => descriptor.Name));
            Assert.Equal("NationalInstruments.DAQmx", provider.GetSupportedAssemblies().Single().Name);
            for (int i = 0; i < filters.Length; i++)
            {
                ItemListProvider row = (ItemListProvider)descriptors[i].GetValue(provider);
                // Only a phrase is required to appear in the description, not the whole text.
                Assert.Contains(phrases[i], descriptors[i].Description);
                Assert.Equal(new[] { filters[i] + "0" }, row.Values.Cast<string>());
                Assert.Equal("\"" + filters[i] + "0\"", row.CSharpExpression);
            }
        }

        [Fact]
        public void EmptySystemGivesEmptyValuesAndEmptyQuotes()
        {
            ItemListProvider device = new DAQmxDeviceProvider();
            // The Basic row is looked up by name and read with a null component.
            ItemListProvider basic = (ItemListProvider)new DAQmxTerminalProvider().GetProperties()["Basic"]
                .GetValue(null);

            // An empty system gives an empty value, and the expression quotes it as two quote
            // marks.
            Assert.Equal(string.Empty, device.Value);
            Assert.Equal("\"\"", device.CSharpExpression);
            Assert.Equal(string.Empty, basic.Value);
            Assert.Equal("\"\"", basic.VbExpression);
        }

        [Fact]
        public void AssigningNullKeepsThePreviousValue()
        {
            WriteSystem("Devices Dev1");
            ItemListProvider device = new DAQmxDeviceProvider();

            // Assigning null leaves "Dev1" in place, and the expression still quotes it.
            device.Value = null;

            Assert.Equal("Dev1", device.Value);
            Assert.Equal("\"Dev1\"", device.CppExpression);
        }
    }
}
