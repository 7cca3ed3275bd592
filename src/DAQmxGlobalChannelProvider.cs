using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;

using Strings = NationalInstruments.ParameterAssistant.DAQmxProviders.Resources.Strings;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Common;
using NationalInstruments.DAQmxUtil;

namespace NationalInstruments.ParameterAssistant.DAQmxProviders
{
    /// <summary>
    /// Represents an MStudio provider which creates specified global
    /// virtual channel strings.
    /// </summary>
    public class DAQmxGlobalChannelProvider : NationalInstruments.VSDesigner.ExpandableProvider
    {
        #region GlobalChannelProvider Class

        /// <summary>
        /// Represents an MStudio provider which creates a specific type of 
        /// global virtual channel string.
        /// </summary>
        private class GlobalChannelProvider : NationalInstruments.VSDesigner.ItemListProvider
        {
            #region Class Members

            private const string _HelpKeyword = "DAQmxGlobalChannelParameterProvider";

            private string _name;
            private string _description;
            private VirtualChannelFilters _filter;
            private string _channel = string.Empty;

            #endregion

            #region Public Constructors

            /// <summary>
            /// Constructs a new GlobalChannelProvider instance.
            /// </summary>
            /// <param name="name">The name of the MStudio provider.</param>
            /// <param name="description">The type of channel descriptor.</param>
            /// <param name="filter">The virtual channel filter.</param>
            public GlobalChannelProvider(string name, string description,
                VirtualChannelFilters filter)
            {
                _name = name;
                // The filter must be set before Values is read below, because Values passes it to
                // the query.
                _filter = filter;
                _description = string.Format(
                    Strings.GlobalChannelProvider.IndividualDescription,
                    description);

                // Values runs a new driver query on each read, so this check and the next line
                // query twice. The cast assumes the query returns a string array. With no matching
                // channels the value stays empty.
                if (Values.Count > 0)
                {
                    _channel = ((string[])Values)[0];
                }

                // Init is called only after the name, filter and default channel are set.
                Init();
            }

            #endregion

            #region NationalInstruments.VSDesigner.ItemListProvider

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

            #region NationalInstruments.VSDesigner.Provider

            /// <summary>
            /// Gets a string containing a global virtual channel expression in C++.
            /// </summary>
            override public string CppExpression
            {
                get { return CreateExpression(); }
            }

            /// <summary>
            /// Gets a string containing a global virtual channel expression in C#.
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
                    // Lists only the global channels that match this provider's filter, queried
                    // fresh on each read.
                    return DAQmxUtils.GetList(DAQmxUtils.QueryType.GlobalChannels, _filter);
                }
            }

            /// <summary>
            /// Gets a string containing a global virtual channel expression in VB.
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
                return string.Format(Config.ExpFormat, _channel);
            }

            #endregion
        }

        #endregion

        #region Class Members

        private const string _HelpKeyword = "DAQmxGlobalChannelParameterProvider";

        private GlobalChannelProvider _aiProvider;
        private GlobalChannelProvider _aoProvider;
        private GlobalChannelProvider _ciProvider;
        private GlobalChannelProvider _coProvider;
        private GlobalChannelProvider _diProvider;
        private GlobalChannelProvider _doProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new DAQmxGlobalChannelProvider instance.
        /// </summary>
        public DAQmxGlobalChannelProvider()
        {
            // Each sub-provider queries the driver in its constructor, so building this provider
            // runs at least six queries.
            _aiProvider = new GlobalChannelProvider("AI Channels", "an analog input",
                VirtualChannelFilters.AnalogInput);
            _aoProvider = new GlobalChannelProvider("AO Channels", "an analog output",
                VirtualChannelFilters.AnalogOutput);
            _ciProvider = new GlobalChannelProvider("CI Channels", "a counter input",
                VirtualChannelFilters.CounterInput);
            _coProvider = new GlobalChannelProvider("CO Channels", "a counter output",
                VirtualChannelFilters.CounterOutput);
            _diProvider = new GlobalChannelProvider("DI Channels", "a digital input",
                VirtualChannelFilters.DigitalInput);
            _doProvider = new GlobalChannelProvider("DO Channels", "a digital output",
                VirtualChannelFilters.DigitalOutput);

            // All six sub-providers exist before Init is called, so GetProperties can find them.
            Init();
        }

        #endregion

        #region NationalInstruments.VSDesigner.ExpandableProvider Members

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
            get { return Strings.GlobalChannelProvider.Description; }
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
            get { return Strings.GlobalChannelProvider.Name; }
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
            if (_diProvider != null) { providers.Add(_diProvider.Descriptor); }
            if (_doProvider != null) { providers.Add(_doProvider.Descriptor); }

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
