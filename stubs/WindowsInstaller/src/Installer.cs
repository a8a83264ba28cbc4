// Stand-in for the Windows Installer COM object (msi.dll, ProgID WindowsInstaller.Installer).
// Only the product-information indexer that 008 (PastelDC) reads. Windows Installer registers each
// installed product under the Uninstall key named by its product code; this reads it from there.
using System;
using Microsoft.Win32;

namespace WindowsInstaller
{
    public class Installer
    {
        /// <summary>
        /// Installer.ProductInfo(product, attribute). Only "InstalledProductName" (the DisplayName
        /// of the product's Uninstall key) is held; an unknown product or attribute throws, as the
        /// real object does.
        /// </summary>
        public object this[string Product, string Attribute]
        {
            get
            {
                if (Attribute != "InstalledProductName")
                    throw new ArgumentException("Unknown property " + Attribute);
                foreach (string root in new[] { @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\", @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\" })
                {
                    using (RegistryKey key = Product.Length > 0 && Product.IndexOfAny(new[] { '\\', '/' }) < 0 ? Registry.LocalMachine.OpenSubKey(root + Product) : null)
                    {
                        object name = key == null ? null : key.GetValue("DisplayName");
                        if (name != null) return name;
                    }
                }
                throw new ArgumentException("Unknown product " + Product);
            }
        }
    }
}
