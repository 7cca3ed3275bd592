// Stand-in for the code designer host that loads the providers (NationalInstruments.VSDesigner).
// The host can't be had here and is not rebuilt: this file holds only the members that the
// providers and the example call, so that the providers build and run.
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NationalInstruments.VSDesigner
{
    /// <summary>
    /// Base of a provider library's configuration constants.
    /// </summary>
    public class Config
    {
        protected Config()
        {
        }
    }

    /// <summary>
    /// What every provider shows the host.
    /// </summary>
    public abstract class Provider
    {
        public abstract string Category { get; }

        public abstract string Description { get; }

        public abstract string HelpKeyword { get; }

        public abstract string Name { get; }

        /// <summary>
        /// Gets the property that shows this provider in the host, built by Init.
        /// </summary>
        public PropertyDescriptor Descriptor { get; private set; }

        public virtual AssemblyName[] GetSupportedAssemblies()
        {
            return new AssemblyName[0];
        }

        /// <summary>
        /// Called last by each provider's constructor, once its name and texts can be read.
        /// </summary>
        protected void Init()
        {
            Descriptor = new ProviderDescriptor(this);
        }

        /// <summary>
        /// A read-only property named after the provider whose value is the provider itself.
        /// </summary>
        private sealed class ProviderDescriptor : PropertyDescriptor
        {
            private readonly Provider _provider;

            public ProviderDescriptor(Provider provider)
                : base(provider.Name, new Attribute[] {
                    new DescriptionAttribute(provider.Description),
                    new CategoryAttribute(provider.Category) })
            {
                _provider = provider;
            }

            public override Type ComponentType
            {
                get { return typeof(Provider); }
            }

            public override bool IsReadOnly
            {
                get { return true; }
            }

            public override Type PropertyType
            {
                get { return _provider.GetType(); }
            }

            public override object GetValue(object component)
            {
                return _provider;
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override void ResetValue(object component)
            {
            }

            public override void SetValue(object component, object value)
            {
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// A provider that offers a list of values and turns the chosen one into code.
    /// </summary>
    public abstract class ItemListProvider : Provider
    {
        public abstract string CppExpression { get; }

        public abstract string CSharpExpression { get; }

        public abstract string VbExpression { get; }

        public abstract object Value { get; set; }

        public abstract ICollection Values { get; }

        public abstract bool ValuesExclusive { get; }
    }

    /// <summary>
    /// A provider whose rows are other providers.
    /// </summary>
    public abstract class ExpandableProvider : Provider
    {
        public abstract PropertyDescriptorCollection GetProperties();
    }
}

namespace NationalInstruments.VSDesigner.ErrorHandling
{
    public class MStudioException : Exception
    {
        public MStudioException(string message, string resource)
            : base(message + " (" + resource + ")")
        {
        }
    }
}

namespace NationalInstruments.VSDesigner.DLLs
{
    public static class Win32Dll
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct PICTDESC
        {
            public int cbSizeofStruct;
            public int picType;
            public IntPtr hImage;
        }

        public static Guid IID_IPictureDisp = new Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB");

        [DllImport("oleaut32.dll")]
        public static extern int OleCreatePictureIndirect(ref PICTDESC pictDesc, ref Guid riid,
            bool own, [MarshalAs(UnmanagedType.Interface)] ref stdole.IPictureDisp picture);
    }
}
