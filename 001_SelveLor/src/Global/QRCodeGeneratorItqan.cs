using System.Drawing;

namespace SelveLor.Global
{
    /// <summary>Draws text as a QR code (the QRCodeEncoder library): scale pixels a module, QR version, correction level L, M, Q or H.</summary>
    public class QRCodeGeneratorItqan
    {
        /// <summary>The code's image, or null for an empty text.</summary>
        public Image Encoding(string EncodingText, int scale = 4, int version = 7, string CorrectionLevel = "M")
        {
            if (EncodingText.Trim() == "") return null;
            QRCodeGenerator.QRCodeEncoder encoder = new QRCodeGenerator.QRCodeEncoder();
            encoder.QRCodeEncodeMode = QRCodeGenerator.QRCodeEncoder.ENCODE_MODE.BYTE;
            encoder.QRCodeScale = scale;
            encoder.QRCodeVersion = version;
            if (CorrectionLevel == "L") encoder.QRCodeErrorCorrect = QRCodeGenerator.QRCodeEncoder.ERROR_CORRECTION.L;
            else if (CorrectionLevel == "M") encoder.QRCodeErrorCorrect = QRCodeGenerator.QRCodeEncoder.ERROR_CORRECTION.M;
            else if (CorrectionLevel == "Q") encoder.QRCodeErrorCorrect = QRCodeGenerator.QRCodeEncoder.ERROR_CORRECTION.Q;
            else if (CorrectionLevel == "H") encoder.QRCodeErrorCorrect = QRCodeGenerator.QRCodeEncoder.ERROR_CORRECTION.H;
            return encoder.Encode(EncodingText);
        }
    }
}
