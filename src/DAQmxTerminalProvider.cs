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
    /// Represents an MStudio provider which creates specified terminal strings.
    /// </summary>
    public class DAQmxTerminalProvider : NationalInstruments.VSDesigner.ExpandableProvider
    {
        #region TerminalProvider Class

        /// <summary>
        /// Represents an MStudio provider which creates a specific type of 
        /// terminal string.
        /// </summary>
        private class TerminalProvider : NationalInstruments.VSDesigner.ItemListProvider
        {
            #region Class Members

            private const string _HelpKeyword = "DAQmxTerminalParameterProvider";

            private string _name;
            private string _description;
            private TerminalFilters _filter;
            private string _terminal = string.Empty;

            #endregion

            #region Public Constructors

            /// <summary>
            /// Constructs a new TerminalProvider instance.
            /// </summary>
            /// <param name="name">The name of the MStudio provider.</param>
            /// <param name="description">The type of terminal descriptor.</param>
            /// <param name="filter">The terminal filter.</param>
            public TerminalProvider(string name, string description,
                TerminalFilters filter)
            {
                _name = name;
                // The filter must be set before Values is read below, because Values passes it to
                // the query.
                _filter = filter;
                _description = string.Format(
                    Strings.TerminalProvider.IndividualDescription, description);

                // Values queries the driver on each read, so this check and the next line query
                // twice. The cast assumes the query returns a string array. With no matching
                // terminals the value stays empty.
                if (Values.Count > 0)
                {
                    _terminal = ((string[])Values)[0];
                }

                // Init is called only after the name, filter and default terminal are set.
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
            /// Gets a string containing a terminal expression in C++.
            /// </summary>
            override public string CppExpression
            {
                get { return CreateExpression(); }
            }

            /// <summary>
            /// Gets a string containing a terminal expression in C#.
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
            /// Gets or sets the current terminal value.
            /// </summary>
            override public object Value
            {
                get { return _terminal; }
                set
                {
                    // A null assignment is ignored and keeps the previous terminal.
                    if (value != null)
                    {
                        _terminal = value.ToString();
                    }
                }
            }

            /// <summary>
            /// Gets a collection containing the terminal choices.
            /// </summary>
            override public ICollection Values
            {
                get
                {
                    // Lists only the terminals that match this provider's filter, queried fresh on
                    // each read.
                    return DAQmxUtils.GetList(DAQmxUtils.QueryType.Terminals,
                        _filter);
                }
            }

            /// <summary>
            /// Gets a string containing a terminal expression in VB.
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
                // Every language gets the same quoted terminal name.
                return string.Format(Config.ExpFormat, this._terminal);
            }

            #endregion
        }

        #endregion

        #region Class Members

        private const string _HelpKeyword = "DAQmxTerminalParameterProvider";

        private TerminalProvider _advancedProvider;
        private TerminalProvider _basicProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new DAQmxTerminalProvider instance.
        /// </summary>
        public DAQmxTerminalProvider()
        {
            // Both sub-providers query the driver in their constructors, so building this provider
            // runs at least two queries.
            _advancedProvider = new TerminalProvider("Advanced", "an advanced",
                TerminalFilters.Advanced);
            _basicProvider = new TerminalProvider("Basic", "a basic",
                TerminalFilters.Basic);

            // Both sub-providers exist before Init is called, so GetProperties can find them.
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
            get { return Strings.TerminalProvider.Description; }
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
            get { return Strings.TerminalProvider.Name; }
        }

        /// <summary>
        /// Gets the properties of the provider.
        /// </summary>
        /// <returns>A PropertyDescriptorCollection containing the properties.</returns>
        override public PropertyDescriptorCollection GetProperties()
        {
            // Advanced comes before Basic. A null sub-provider is skipped instead of causing an
            // exception.
            PropertyDescriptorCollection providers = new PropertyDescriptorCollection(null);

            if (_advancedProvider != null) { providers.Add(_advancedProvider.Descriptor); }
            if (_basicProvider != null) { providers.Add(_basicProvider.Descriptor); }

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
