namespace Brimerel.MIP.Platform.Instrument
{
    /// <summary>
    /// The USB identification of the instruments.
    /// </summary>
    public static class InstrumentIdentification
    {
        /// <summary>
        /// The USB vendor id of the instruments.
        /// </summary>
        private const int VendorId = 0x1209;

        /// <summary>
        /// Gets the USB identifier of a product.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <returns>The identifier, VID_vvvv&amp;PID_pppp.</returns>
        public static string GetInstrumentIdentifier(short productId)
        {
            return string.Format("VID_{0:X4}&PID_{1:X4}", VendorId, productId);
        }
    }
}
