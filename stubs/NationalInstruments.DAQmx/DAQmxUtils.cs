// Stand-in for the DAQmx driver's name query, which needs the driver and its hardware. It answers
// from a simulated system instead: the text file that the environment variable
// DAQMX_SIMULATED_SYSTEM names, one name a line as "<QueryType>[/<filter>] <name>", for example
// "PhysicalChannels/AnalogInput Dev1/ai0". With no such file the system holds nothing.
using System;
using System.Collections.Generic;
using System.IO;

namespace NationalInstruments.DAQmx.Common
{
    public static class DAQmxUtils
    {
        public enum QueryType
        {
            Devices,
            GlobalChannels,
            PhysicalChannels,
            Scales,
            Signals,
            Tasks,
            Terminals
        }

        /// <summary>
        /// Returns, in file order, the names of the given type whose filter is the one passed;
        /// a null filter takes every name of the type. The file is read afresh at each call.
        /// </summary>
        public static string[] GetList(QueryType type, object filter)
        {
            List<string> names = new List<string>();
            string path = Environment.GetEnvironmentVariable("DAQMX_SIMULATED_SYSTEM");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return names.ToArray();
            }

            foreach (string line in File.ReadAllLines(path))
            {
                string entry = line.Trim();
                int space = entry.IndexOfAny(new char[] { ' ', '\t' });
                if (space < 0)
                {
                    continue;
                }

                string[] kind = entry.Substring(0, space).Split(new char[] { '/' }, 2);
                if (kind[0] == type.ToString()
                    && (filter == null || (kind.Length == 2 && kind[1] == filter.ToString())))
                {
                    names.Add(entry.Substring(space).Trim());
                }
            }

            return names.ToArray();
        }
    }
}

namespace NationalInstruments.DAQmxUtil
{
    public enum VirtualChannelFilters
    {
        AnalogInput,
        AnalogOutput,
        CounterInput,
        CounterOutput,
        DigitalInput,
        DigitalOutput
    }

    public enum PhysicalChannelFilters
    {
        AnalogInput,
        AnalogOutput,
        CounterInput,
        CounterOutput,
        DigitalInputLine,
        DigitalInputPort,
        DigitalOutputLine,
        DigitalOutputPort,
        ExternalChannels,
        InternalChannels,
        Switches
    }

    public enum TerminalFilters
    {
        Advanced,
        Basic
    }
}
