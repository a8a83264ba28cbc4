namespace AccountingReportingLib.Kernal.DataLayer {
    using System.Runtime.InteropServices;

    /// <summary>
    /// A name and its value, such as a bank of the invoice's EFT bank list.
    /// </summary>
    [ComVisible(true)]
    [Guid("94F81C02-9E1A-4300-8E46-B61179215742")]
    [ClassInterface(ClassInterfaceType.None)]
    public class NameValue : INameValue {

        /// <summary>
        /// COM activation needs a public parameterless constructor.
        /// </summary>
        public NameValue() {
        }

        public NameValue(string name, string value) {
            Name = name;
            Value = value;
        }

        public string Name { get;set; }

        public string Value { get;set; }
    }
}
