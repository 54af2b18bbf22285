namespace ScannerCheque
{
    /// <summary>
    /// The cheque scanner's settings as the ConfigureForm dialog shows them: each choice is the index of its
    /// option (ScannerEpson turns them into the driver's parameters and back).
    /// </summary>
    public class StructByStep
    {
        /// <summary>0 cheque, 1 card.</summary>
        public int nRadio_ScanningMedia { get; set; }
        /// <summary>0 visible, 1 infrared, 2 both.</summary>
        public int nRadio_LightSourceToScan { get; set; }
        /// <summary>0 24-bit, 1 8-bit colour, 2 1-bit.</summary>
        public int nRadio_RGBColorDepth { get; set; }
        /// <summary>0 8-bit grey, 1 1-bit.</summary>
        public int nRadio_IRColorDepth { get; set; }
        /// <summary>0 600, 1 300, 2 240, 3 200, 4 120, 5 100 dpi.</summary>
        public int nCombo_Resolution { get; set; }
        public byte byNumeric_NumberOfDocuments { get; set; }
        public bool bCheck_Scan_SaveFile { get; set; }
        /// <summary>0 E13B, 1 CMC7.</summary>
        public int nRadio_MICRFont { get; set; }
        public bool bCheck_MICR_ClearSpace { get; set; }
        public bool bCheck_MICR_SaveFile { get; set; }
        /// <summary>0 none, 1 endorse, 2 payee endorse, 3 electronic.</summary>
        public int nRadio_PrintType { get; set; }
        /// <summary>0 reversing, 1 inverting.</summary>
        public int nRadio_PrintMode { get; set; }
        public bool bCheck_Endorsement_PrnDataUnreceiveCancel { get; set; }
        [System.ComponentModel.Browsable(false)]
        public bool bIsScanningCardIR1PassSupported { get; set; }

        internal StructByStep Copy()
        {
            return (StructByStep)MemberwiseClone();
        }
    }
}
