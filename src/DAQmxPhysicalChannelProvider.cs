using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;

using Strings = NationalInstruments.ParameterAssistant.DAQmxProviders.Resources.Strings;
using NationalInstruments.VSDesigner;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Common;
using NationalInstruments.DAQmxUtil;

namespace NationalInstruments.ParameterAssistant.DAQmxProviders
{
    /// <summary>
    /// Represents an MStudio provider which creates specified physical channel strings.
    /// </summary>
    public class DAQmxPhysicalChannelProvider : ExpandableProvider
    {
        #region PhysicalChannelProvider Class

        /// <summary>
        /// Represents an MStudio provider which creates a specific type of 
        /// physical channel string.
        /// </summary>
        private class PhysicalChannelProvider : ItemListProvider
        {
            #region Class Members

            private const string _HelpKeyword = "DAQmxPhysicalChannelParameterProvider";

            private string _name;
            private string _description;
            private PhysicalChannelFilters _filter;
            private string _channel = string.Empty;

            #endregion

            #region Public Constructors

            /// <summary>
            /// Constructs a new PhysicalChannelProvider instance.
            /// </summary>
            /// <param name="name">The name of the MStudio provider.</param>
            /// <param name="description">The type of channel descriptor.</param>
            /// <param name="filter">The physical channel filter.</param>
            public PhysicalChannelProvider(string name, string description,
                PhysicalChannelFilters filter)
            {
                _name = name;
                // The filter must be set before Values is read below, because Values passes it to
                // the query.
                _filter = filter;
                _description = string.Format(
                    Strings.PhysicalChannelProvider.IndividualDescription, description);

                // Values queries the driver on each read, so this check and the next line query
                // twice. The cast assumes the query returns a string array. With no matching
                // channels the value stays empty.
                if (Values.Count > 0)
                {
                    _channel = ((string[])Values)[0];
                }

                // Init is called only after the name, filter and default channel are set.
                Init();
            }

            #endregion

            #region ItemListProvider

            /// <summary>
            /// Gets the provider category.
            /// </summary>
            override public string Category
            {
                get { return Strings.Category; }
            }

            /// <summary>
            /// Gets the provider description.
            /// </summary>
            override public string Description
            {
                get { return _description; }
            }

            #endregion

            #region Provider

            /// <summary>
            /// Gets a string containing a physical channel expression in C++.
            /// </summary>
            override public string CppExpression
            {
                get { return CreateExpression(); }
            }

            /// <summary>
            /// Gets a string containing a physical channel expression in C#.
            /// </summary>
            override public string CSharpExpression
            {
                get { return CreateExpression(); }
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
                get { return _name; }
            }

            /// <summary>
            /// Gets or sets the current channel value.
            /// </summary>
            override public object Value
            {
                get { return _channel; }
                set
                {
                    // A null assignment is ignored and keeps the previous channel.
                    if (value != null)
                    {
                        _channel = value.ToString();
                    }
                }
            }

            /// <summary>
            /// Gets a collection containing the channel choices.
            /// </summary>
            override public ICollection Values
            {
                get
                {
                    // Lists only the physical channels that match this provider's filter, queried
                    // fresh on each read.
                    return DAQmxUtils.GetList(DAQmxUtils.QueryType.PhysicalChannels, _filter);
                }
            }

            /// <summary>
            /// Gets a string containing a physical channel expression in VB.
            /// </summary>
            override public string VbExpression
            {
                get { return CreateExpression(); }
            }

            /// <summary>
            /// Gets a value indicating that the provider contains an exclusive value collection.
            /// </summary>
            override public bool ValuesExclusive
            {
                get { return true; }
            }

            #endregion

            #region Private Members

            /// <summary>
            /// Creates the expression to be used.
            /// </summary>
            private string CreateExpression()
            {
                // Every language gets the same quoted channel name.
                return string.Format(Config.ExpFormat, this._channel);
            }

            #endregion
        }

        #endregion

        #region Class Members

        private const string _HelpKeyword = "DAQmxPhysicalChannelParameterProvider";

        private PhysicalChannelProvider _aiProvider;
        private PhysicalChannelProvider _aoProvider;
        private PhysicalChannelProvider _ciProvider;
        private PhysicalChannelProvider _coProvider;
        private PhysicalChannelProvider _diLineProvider;
        private PhysicalChannelProvider _diPortProvider;
        private PhysicalChannelProvider _doLineProvider;
        private PhysicalChannelProvider _doPortProvider;
        private PhysicalChannelProvider _externalProvider;
        private PhysicalChannelProvider _internalProvider;
        private PhysicalChannelProvider _switchProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new DAQmxPhysicalChannelProvider instance.
        /// </summary>
        public DAQmxPhysicalChannelProvider()
        {
            // Each of the eleven sub-providers queries the driver in its constructor, so building
            // this provider runs at least eleven queries. Digital lines and ports get separate
            // providers because they use separate filters.
            _aiProvider = new PhysicalChannelProvider("AI Channels", "an analog input",
                PhysicalChannelFilters.AnalogInput);
            _aoProvider = new PhysicalChannelProvider("AO Channels", "an analog output",
                PhysicalChannelFilters.AnalogOutput);
            _ciProvider = new PhysicalChannelProvider("CI Channels", "a counter input",
                PhysicalChannelFilters.CounterInput);
            _coProvider = new PhysicalChannelProvider("CO Channels", "a counter output",
                PhysicalChannelFilters.CounterOutput);
            _diLineProvider = new PhysicalChannelProvider("DILine Channels", "a digital input line",
                PhysicalChannelFilters.DigitalInputLine);
            _diPortProvider = new PhysicalChannelProvider("DIPort Channels", "a digital input port",
                PhysicalChannelFilters.DigitalInputPort);
            _doLineProvider = new PhysicalChannelProvider("DOLine Channels", "a digital output line",
                PhysicalChannelFilters.DigitalOutputLine);
            _doPortProvider = new PhysicalChannelProvider("DOPort Channels", "a digital output port",
                PhysicalChannelFilters.DigitalOutputPort);
            _externalProvider = new PhysicalChannelProvider("External Channels", "an external",
                PhysicalChannelFilters.ExternalChannels);
            _internalProvider = new PhysicalChannelProvider("Internal Channels", "an internal",
                PhysicalChannelFilters.InternalChannels);
            _switchProvider = new PhysicalChannelProvider("Switch Channels", "a switch",
                PhysicalChannelFilters.Switches);

            // All sub-providers exist before Init is called, so GetProperties can find them.
            Init();
        }

        #endregion

        #region ExpandableProvider Members

        /// <summary>
        /// Gets the provider category.
        /// </summary>
        override public string Category
        {
            get { return Strings.Category; }
        }

        /// <summary>
        /// Gets the provider description.
        /// </summary>
        override public string Description
        {
            get { return Strings.PhysicalChannelProvider.Description; }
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
            get { return Strings.PhysicalChannelProvider.Name; }
        }

        /// <summary>
        /// Gets the properties of the provider.
        /// </summary>
        /// <returns>A PropertyDescriptorCollection containing the properties.</returns>
        override public PropertyDescriptorCollection GetProperties()
        {
            // Descriptors are added in a fixed order. A null sub-provider is skipped, so its row
            // is dropped instead of causing an exception.
            PropertyDescriptorCollection providers = new PropertyDescriptorCollection(null);

            if (_aiProvider != null) { providers.Add(_aiProvider.Descriptor); }
            if (_aoProvider != null) { providers.Add(_aoProvider.Descriptor); }
            if (_ciProvider != null) { providers.Add(_ciProvider.Descriptor); }
            if (_coProvider != null) { providers.Add(_coProvider.Descriptor); }
            if (_diLineProvider != null) { providers.Add(_diLineProvider.Descriptor); }
            if (_diPortProvider != null) { providers.Add(_diPortProvider.Descriptor); }
            if (_doLineProvider != null) { providers.Add(_doLineProvider.Descriptor); }
            if (_doPortProvider != null) { providers.Add(_doPortProvider.Descriptor); }
            if (_externalProvider != null) { providers.Add(_externalProvider.Descriptor); }
            if (_internalProvider != null) { providers.Add(_internalProvider.Descriptor); }
            if (_switchProvider != null) { providers.Add(_switchProvider.Descriptor); }

            return providers;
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
    }
}
