using System;
using System.Collections.Generic;
using System.Linq;
using TalvaLio.Model;

namespace TalvaLio.Engine
{
    /// <summary>
    /// Registers the products that the engine's app adapters name for auto-update, as the common
    /// settings (AutoUpdateConfig) say: while updates are enabled each product is registered with
    /// the check interval; when they are disabled the registrations are removed. The registrations
    /// are kept in the engine's object store (there is no operating-system updater to hand them to).
    /// </summary>
    public class AutoUpdateEngine : IDisposable
    {
        public const string Domain = "TalvaLio.Engine.AutoUpdate";
        private readonly DataExchangeCoreEngine _engine;

        public AutoUpdateEngine(DataExchangeCoreEngine engine)
        {
            _engine = engine;
        }

        public void UpdateAutoUpdateRegistrations()
        {
            IObjectStore store = _engine.GetService<IObjectStore>();
            AutoUpdateConfig config = AutoUpdateConfig.Get(store, out bool isNew);
            var products = _engine.GetInitializedAppAdapters().SelectMany(a => a.AutoUpdateProducts ?? Enumerable.Empty<IAutoUpdateProductDetails>());
            foreach (IAutoUpdateProductDetails product in products)
            {
                Registration registration = config.Enabled
                    ? new Registration
                    {
                        ProductCode = product.ProductCode,
                        ProductName = product.ProductName,
                        KeyFilePath = product.KeyFilePath,
                        Culture = product.Culture,
                        CheckInterval = config.CheckInterval
                    }
                    : null;
                // Storing null removes the registration.
                store.SetValue(Domain, product.ProductCode, registration);
            }
        }

        public void Dispose()
        {
        }

        /// <summary>A product registered for auto-update.</summary>
        public class Registration
        {
            public string ProductCode { get; set; }
            public string ProductName { get; set; }
            public string KeyFilePath { get; set; }
            public string Culture { get; set; }
            public TimeSpan CheckInterval { get; set; }
        }
    }
}
