namespace SelroLix
{
    /// <summary>
    /// Model class of VerificationReport
    /// </summary>
    public class VerificationReport
    {
        /// <summary>
        /// Verification report
        /// </summary>
        public byte[] Protocol { get; private set; }

        /// <summary>
        /// Protocol signature
        /// </summary>
        public byte[] Signature { get; private set; }

        /// <summary>
        /// Constructor for VerificationReport
        /// </summary>
        /// <param name="protocol">verification report</param>
        /// <param name="signature">protocol signature</param>
        public VerificationReport(byte[] protocol, byte[] signature)
        {
            this.Protocol = protocol;
            this.Signature = signature;
        }
    }
}
