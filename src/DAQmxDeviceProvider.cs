using System.ComponentModel;
using System.Collections;
using System.Reflection;

using Strings = NationalInstruments.ParameterAssistant.DAQmxProviders.Resources.Strings;
using NationalInstruments.DAQmx.Common;

namespace NationalInstruments.ParameterAssistant.DAQmxProviders
{
    /// <summary>
    /// Represents an MStudio provider which creates device strings.
    /// </summary>
    public class DAQmxDeviceProvider : NationalInstruments.VSDesigner.ItemListProvider
    {
        #region Class Members

        private const string _HelpKeyword = "DAQmxDeviceParameterProvider";

        private string _currentDevice = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new device provider.
        /// </summary>
        public DAQmxDeviceProvider()
        {
            // Devices queries the driver on every read, so this constructor queries twice when a
            // device exists. With no devices the current value stays empty and the expression is a
            // pair of empty quotes.
            if (Devices.Length > 0)
            {
                _currentDevice = Devices[0];
            }

            // Init is called only after the default device has been chosen.
            Init();
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Gets an array of device options.
        /// </summary>
        public static string[] Devices
        {
            get
            {
                // Nothing is cached. Each read queries the driver again, so the list shows the
                // devices present at that moment. This query type takes no filter.
                return DAQmxUtils.GetList(DAQmxUtils.QueryType.Devices, null);
            }
        }

        /// <summary>
        /// Gets the provider category.
        /// </summary>
        override public string Category
        {
            get { return Strings.Category; }
        }

        /// <summary>
        /// Gets a string containing a DAQmx device expression in C++.
        /// </summary>
        override public string CppExpression
        {
            get { return CreateExpression(); }
        }

        /// <summary>
        /// Gets a string containing a DAQmx device expression in C#.
        /// </summary>
        override public string CSharpExpression
        {
            get { return CreateExpression(); }
        }

        /// <summary>
        /// Gets the provider description.
        /// </summary>
        override public string Description
        {
            get { return Strings.DeviceProvider.Description; }
        }

        /// <summary>
        /// Gets the help keyword.
        /// </summary>
        override public string HelpKeyword
        {
            get { return _HelpKeyword; }
        }

        /// <summary>
        /// Gets the provider name.
        /// </summary>
        override public string Name
        {
            get { return Strings.DeviceProvider.Name; }
        }

        /// <summary>
        /// Gets a collection containing the device options.
        /// </summary>
        override public ICollection Values
        {
            // Returns a fresh query each time. Because ValuesExclusive is true, the choice is
            // limited to these entries.
            get { return Devices; }
        }

        /// <summary>
        /// Gets a value indicating that the provider contains an exclusive value collection.
        /// </summary>
        override public bool ValuesExclusive
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the current device value.
        /// </summary>
        override public object Value
        {
            get { return _currentDevice; }
            set
            {
                // A null assignment is ignored and keeps the previous device instead of clearing
                // it.
                if (value != null)
                {
                    _currentDevice = value.ToString();
                }
            }
        }

        /// <summary>
        /// Gets a string containing a DAQmx device expression in VB.
        /// </summary>
        override public string VbExpression
        {
            get { return CreateExpression(); }
        }

        /// <summary>
        /// Gets the assemblies which are supported.
        /// </summary>
        /// <returns>Returns an instance of AssemblyName containing the 
        /// information about the assembly supported by the provider.</returns>
        override public AssemblyName[] GetSupportedAssemblies()
        {
			return new AssemblyName[] { new AssemblyName {
				Name = Config.Assembly } };
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Creates the expression to be used.
        /// </summary>
        private string CreateExpression()
        {
            // The C#, VB and C++ expressions all come from here, so the three languages always
            // produce the same quoted text.
            return string.Format(Config.ExpFormat, _currentDevice);
        }

        #endregion
    }
}
