/*
 * Renders text as a QR code image: each call builds a new encoder, sets byte mode, the given
 * scale, version and error-correction level, then encodes.
 */
using System;
using System.Drawing;
using System.Text;
using QRCodeGenerator;


namespace OnlinePrinting.Classes
{
    public class QRCodeGeneratorJalmetro
    {
        public QRCodeGeneratorJalmetro()
        {

        }
        public Image Encoding(string EncodingText, int scale = 4, int version = 7,  string CorrectionLevel = "M")
        {
            
            // Blank or whitespace-only text gives null instead of an image; a null string throws
            // here.
            if (EncodingText.Trim() == "")
            {
                return null;
            }
            var QRCodeEncoder1 = new QRCodeEncoder();

            // This is a static setting, so it changes the data path for every encoder in the
            // process; "Resources" is resolved relative to the current working directory.
            QRCodeEncoder.QRCODE_DATA_PATH = @"Resources";
            string encodingMethodBase = "Byte";


            if (encodingMethodBase == "Byte")
            {
                QRCodeEncoder1.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            }
            else if (encodingMethodBase == "AlphaNumeric")
            {
                QRCodeEncoder1.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC;
            }
            else if (encodingMethodBase == "Numeric")
            {
                QRCodeEncoder1.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.NUMERIC;
            }

            
            QRCodeEncoder1.QRCodeScale = scale;
            // The version fixes the symbol size, which caps how much text fits.
            QRCodeEncoder1.QRCodeVersion = version;


            // A level other than L, M, Q or H leaves the encoder's own setting in place.
            if (CorrectionLevel == "L")
                QRCodeEncoder1.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;
            else if (CorrectionLevel == "M")
                QRCodeEncoder1.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
            else if (CorrectionLevel == "Q")
                QRCodeEncoder1.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.Q;
            else if (CorrectionLevel == "H")
                QRCodeEncoder1.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;


            
            Image img = QRCodeEncoder1.Encode(EncodingText);
            
            return img;
        }




    }
}
