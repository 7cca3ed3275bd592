/*
 * Shared constants: the supported assembly name and a format that wraps each generated expression
 * in double quotes.
 */
namespace NationalInstruments.ParameterAssistant.DAQmxProviders
{
    internal sealed class Config : NationalInstruments.VSDesigner.Config
    {
        public const string Assembly = "NationalInstruments.DAQmx";
        public const string ExpFormat = "\"{0}\"";

        private Config()
        {
        }
    }
}
