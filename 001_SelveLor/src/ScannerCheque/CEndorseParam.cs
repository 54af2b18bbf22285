////////////////////////////////////////////////////////////////////////////
// class to hold endorse parameter
////////////////////////////////////////////////////////////////////////////
using System;

namespace ScannerCheque {
    /// <summary>
    /// Holds three endorsement print settings: the Epson bank driver printing station, whether
    /// endorsement printing is enabled, and a payee-endorse flag. Each setting is read and written
    /// through a plain get/set pair with no validation.
    /// </summary>
    internal class CEndorseParam {
        /////////////////////////////////////////////////////////////////////////
        // Member Variables
        /////////////////////////////////////////////////////////////////////////
        private com.epson.bank.driver.PrintingStation m_eEndorseType;
        private bool m_bEnableEndorsePrint;
        private bool m_bPayeeEndorse;

        /////////////////////////////////////////////////////////////////////////
        // Public Functions
        /////////////////////////////////////////////////////////////////////////
        public CEndorseParam() {
            // A fresh instance selects no printing station and leaves both flags off, so a caller
            // that sets nothing gets these defaults.
            m_eEndorseType = com.epson.bank.driver.PrintingStation.PRINTING_STATION_NONE;
            m_bEnableEndorsePrint = false;
            m_bPayeeEndorse = false;
        }

        /// <summary>
        /// Stores any station value as given; nothing here ties it to the enable flag, so callers
        /// must set and check both themselves.
        /// </summary>
        public void SetEndorseType(com.epson.bank.driver.PrintingStation eEndorseType) {
            m_eEndorseType = eEndorseType;
        }

        public com.epson.bank.driver.PrintingStation GetEndorseType() {
            return m_eEndorseType;
        }

        public void SetEnableEndorsePrint(Boolean bEnableEndorsePrint) {
            m_bEnableEndorsePrint = bEnableEndorsePrint;
        }

        public Boolean GetEnableEndorsePrint() {
            return m_bEnableEndorsePrint;
        }

        public void SetPayeeEndorse(Boolean bPayeeEndorse) {
            m_bPayeeEndorse = bPayeeEndorse;
        }

        public Boolean GetPayeeEndorse() {
            return m_bPayeeEndorse;
        }
    }
}
