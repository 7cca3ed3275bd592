using System.ComponentModel;
using System.Collections;
using System.Reflection;

using Strings = NationalInstruments.ParameterAssistant.DAQmxProviders.Resources.Strings;
using NationalInstruments.DAQmx.Common;

namespace NationalInstruments.ParameterAssistant.DAQmxProviders
{
	/// <summary>
    /// Represents an MStudio provider which creates signal strings.
	/// </summary>
	public class DAQmxSignalProvider : NationalInstruments.VSDesigner.ItemListProvider
	{
		#region Class Members

        private const string _HelpKeyword = "DAQmxSignalParameterProvider";

        private string _currentSignal = string.Empty;

		#endregion

		#region Constructors

		/// <summary>
        /// Constructs a new signal provider.
		/// </summary>
        public DAQmxSignalProvider()
        {
            // Signals queries the driver on every read, so this constructor queries twice when a
            // signal exists. With no signals the value stays empty and the expression is a pair of
            // empty quotes.
            if (Signals.Length > 0)
            {
                _currentSignal = Signals[0];
            }

            // Init is called only after the default signal has been chosen.
            Init();
        }

		#endregion

        #region Public Members

        /// <summary>
        /// Gets an array of signal options.
        /// </summary>
        public static string[] Signals
        {
            get
            {
                // Nothing is cached. Each read queries the driver again. This query type takes no
                // filter.
                return DAQmxUtils.GetList(DAQmxUtils.QueryType.Signals, null);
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
        /// Gets a string containing a DAQmx signal expression in C++.
        /// </summary>
        override public string CppExpression
        {
            get { return CreateExpression(); }
        }

        /// <summary>
        /// Gets a string containing a DAQmx signal expression in C#.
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
            get { return Strings.SignalProvider.Description; }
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
            get { return Strings.SignalProvider.Name; }
        }

        /// <summary>
        /// Gets a collection containing the signal options.
        /// </summary>
        override public ICollection Values
        {
            // Returns a fresh query each time. Because ValuesExclusive is true, the choice is
            // limited to these signals.
            get { return Signals; }
        }

        /// <summary>
        /// Gets a value indicating that the provider contains an exclusive value collection.
        /// </summary>
        override public bool ValuesExclusive
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the current signal value.
        /// </summary>
        override public object Value
        {
            get { return _currentSignal; }
            set
            {
                // A null assignment is ignored and keeps the previous signal.
                if (value != null)
                {
                    _currentSignal = value.ToString();
                }
            }
        }

        /// <summary>
        /// Gets a string containing a DAQmx signal expression in VB.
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
            // The C#, VB and C++ expressions all come from here and are always identical.
            return string.Format(Config.ExpFormat, _currentSignal);
        }

        #endregion
    }
}
