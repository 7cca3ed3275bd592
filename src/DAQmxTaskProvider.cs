using System.ComponentModel;
using System.Collections;
using System.Reflection;

using Strings = NationalInstruments.ParameterAssistant.DAQmxProviders.Resources.Strings;
using NationalInstruments.DAQmx.Common;

namespace NationalInstruments.ParameterAssistant.DAQmxProviders
{
    /// <summary>
    /// Represents an MStudio provider which creates task strings.
    /// </summary>
    public class DAQmxTaskProvider : NationalInstruments.VSDesigner.ItemListProvider
    {
        #region Class Members

        private const string _HelpKeyword = "DAQmxTaskParameterProvider";
        private string _currentTask = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new task provider.
        /// </summary>
        public DAQmxTaskProvider()
        {
            // Tasks queries the driver on every read, so this constructor queries twice when a
            // task exists. With no tasks the value stays empty and the expression is a pair of
            // empty quotes.
            if (Tasks.Length > 0)
            {
                _currentTask = Tasks[0];
            }

            // Init is called only after the default task has been chosen.
            Init();
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Gets an array of task options.
        /// </summary>
        public static string[] Tasks
        {
            get
            {
                // Nothing is cached. Each read queries the driver again, so newly saved tasks
                // appear. This query type takes no filter.
                return DAQmxUtils.GetList(DAQmxUtils.QueryType.Tasks, null);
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
        /// Gets a string containing a DAQmx task expression in C++.
        /// </summary>
        override public string CppExpression
        {
            get { return CreateExpression(); }
        }

        /// <summary>
        /// Gets a string containing a DAQmx task expression in C#.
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
            get { return Strings.TaskProvider.Description; }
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
            get { return Strings.TaskProvider.Name; }
        }

        /// <summary>
        /// Gets a collection containing the task options.
        /// </summary>
        override public ICollection Values
        {
            // Returns a fresh query each time. Because ValuesExclusive is true, the choice is
            // limited to these tasks.
            get { return Tasks; }
        }

        /// <summary>
        /// Gets a value indicating that the provider contains an exclusive value collection.
        /// </summary>
        override public bool ValuesExclusive
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the current task value.
        /// </summary>
        override public object Value
        {
            get { return _currentTask; }
            set
            {
                // A null assignment is ignored and keeps the previous task.
                if (value != null)
                {
                    _currentTask = value.ToString();
                }
            }
        }

        /// <summary>
        /// Gets a string containing a DAQmx task expression in VB.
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
            return string.Format(Config.ExpFormat, _currentTask);
        }

        #endregion
    }
}
