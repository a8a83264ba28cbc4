/*
 * Exports the marked class to MEF as an ICustomConfiguration, using the given adapter type's full
 * name as the contract name.
 */
using System;
using System.ComponentModel.Composition;

namespace TorlaLinInterfaces
{
    public class CustomConfiguresAdapterAttribute : ExportAttribute
    {
        public CustomConfiguresAdapterAttribute(Type adapterType)
            : base(adapterType.FullName, typeof(ICustomConfiguration))
        {
        }
    }
}
