// Does the designer host's part and no more: creates every provider in the providers' assembly
// that serves the DAQmx assembly, sets the values chosen on the command line as
// "<provider name>=<value>" or "<provider name>/<row name>=<value>", and prints what the host shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using NationalInstruments.DAQmx.Common;
using NationalInstruments.VSDesigner;

namespace Example
{
    /// <summary>
    /// Each argument is split at its first '=' into a path and a value, so the value may itself
    /// hold '=': "Dev/Sub=a=b" gives key "Dev/Sub" and value "a=b". A later argument with the same
    /// path replaces an earlier one.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            Dictionary<string, string> choices = new Dictionary<string, string>();
            foreach (string arg in args)
            {
                int equals = arg.IndexOf('=');
                choices[arg.Substring(0, equals)] = arg.Substring(equals + 1);
            }

            // A provider is kept only if one of its supported assembly names has this same simple
            // name.
            string served = typeof(DAQmxUtils).Assembly.GetName().Name;
            Assembly providers = Assembly.Load("NationalInstruments.ParameterAssistant.DAQmxProviders");
            foreach (Type type in providers.GetTypes())
            {
                // Activator.CreateInstance(type) needs a public parameterless constructor, so
                // types without one are skipped. Abstract bases and types that aren't providers
                // are skipped as well.
                if (!type.IsPublic || type.IsAbstract || !typeof(Provider).IsAssignableFrom(type)
                    || type.GetConstructor(Type.EmptyTypes) == null)
                {
                    continue;
                }

                // The instance has to exist before the assembly check, because
                // GetSupportedAssemblies is an instance method.
                Provider provider = (Provider)Activator.CreateInstance(type);
                if (!provider.GetSupportedAssemblies().Any(name => name.Name == served))
                {
                    continue;
                }

                Console.WriteLine("{0} ({1}): {2}", provider.Name, provider.Category, provider.Description);
                // The path starts as the provider's name and is the key looked up in the choices.
                // The indent grows by two spaces at each level of rows.
                Print(provider, provider.Name, "  ", choices);
                Console.WriteLine();
            }
        }

        private static void Print(Provider provider, string path, string indent,
            Dictionary<string, string> choices)
        {
            ItemListProvider list = provider as ItemListProvider;
            if (list != null)
            {
                string value;
                // Nothing is set when no argument names this exact path, and the list keeps the
                // value it already had.
                if (choices.TryGetValue(path, out value))
                {
                    // An exclusive list rejects text that isn't among its Values. Contains
                    // compares with Equals, so only string entries can match the command-line
                    // text.
                    if (list.ValuesExclusive && !list.Values.Cast<object>().Contains(value))
                    {
                        Console.WriteLine("{0}'{1}' is not one of the choices", indent, value);
                    }
                    else
                    {
                        list.Value = value;
                    }
                }

                // Values and the three expressions are printed after the assignment, so they show
                // the chosen value.
                Console.WriteLine("{0}Values: {1}", indent, string.Join(", ", list.Values.Cast<object>()));
                Console.WriteLine("{0}C#: {1}  VB: {2}  C++: {3}", indent,
                    list.CSharpExpression, list.VbExpression, list.CppExpression);
            }

            // The two casts are checked independently. A provider that is both a list and
            // expandable prints its own values and then its rows.
            ExpandableProvider expandable = provider as ExpandableProvider;
            if (expandable != null)
            {
                foreach (PropertyDescriptor row in expandable.GetProperties())
                {
                    Console.WriteLine("{0}{1}: {2}", indent, row.Name, row.Description);
                    // Each row's value is itself a provider and is printed recursively. A row
                    // named Basic under provider N gets the path "N/Basic" and a deeper indent.
                    Print((Provider)row.GetValue(expandable), path + "/" + row.Name, indent + "  ",
                        choices);
                }
            }
        }
    }
}
