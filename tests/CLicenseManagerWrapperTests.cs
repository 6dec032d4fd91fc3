/*
 * Checks through xUnit that the wrapper turns each refusal by the licence manager in stubs/ into a
 * return code: 1 when CheckAppFeature says no, and the refusal error ID when a call throws. It
 * also pins how GetErrorID reads an exception's Source.
 */
using System;

using CFSWrapper;
using SfcLicenseManager;
using Xunit;

namespace CFSWrapper.Tests
{
    /// <summary>
    /// Calls the wrapper through ILicenseManager, as a COM client does, over the refusing
    /// stand-in in stubs/.
    /// </summary>
    public class CLicenseManagerWrapperTests
    {
        #region data
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own wrapper and
        /// none shares state.
        /// </summary>
        private readonly ILicenseManager m_manager = new CLicenseManagerWrapper();
        #endregion

        #region tests
        [Fact]
        public void CheckAppFeatureReturnsOneForARefusedFeature()
        {
            Assert.Equal(1, m_manager.CheckAppFeature("Designer", "1.0"));
        }
        [Fact]
        public void RegisterAppFeatureReturnsTheRefusalErrorID()
        {
            Assert.Equal((int)CLicenseManager.RefusalErrorID, m_manager.RegisterAppFeature("AID-1"));
        }
        [Fact]
        public void RetrieveFeatureInfoReturnsTheRefusalErrorIDAndNoItems()
        {
            FeatureItem[] items;
            int itemCount;
            Assert.Equal((int)CLicenseManager.RefusalErrorID, m_manager.RetrieveFeatureInfo("EID-1", out items, out itemCount));
            Assert.Null(items);
            Assert.Equal(0, itemCount);
        }
        [Fact]
        public void GetErrorIDReadsTheNumberBeforeTheFirstBar()
        {
            // Only the digits before the first bar count, so 42|7|refused gives 42; a Source with
            // no bar, or a null one, gives 0.
            Assert.Equal(42u, CLicenseManagerWrapper.GetErrorID(new Exception { Source = "42|7|refused" }));
            Assert.Equal(0u, CLicenseManagerWrapper.GetErrorID(new Exception { Source = "refused" }));
            Assert.Equal(0u, CLicenseManagerWrapper.GetErrorID(new Exception { Source = null }));
        }
        #endregion
    }
}
