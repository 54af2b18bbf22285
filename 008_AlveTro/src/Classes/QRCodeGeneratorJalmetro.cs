/*
 * Turns text into a QR code image by setting up a new QRCodeGenerator encoder with byte mode,
 * scale, version and error-correction level, then letting it render the image.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using AlveTro;

namespace AlveTro.Classes
{
    public class QRCodeGeneratorJalmetro
    {
        public QRCodeGeneratorJalmetro()
        {
        }
        public Image Encoding(string EncodingText, int scale = 4, int version = 7, string CorrectionLevel = "M")
        {
            // Empty or whitespace-only text returns null instead of an image, so callers must
            // check for null.
            if (EncodingText.Trim() == "") return null;

            QRCodeGenerator.QRCodeEncoder encoder = new QRCodeGenerator.QRCodeEncoder();
            // This path is set through the type name, so it is static and shared by every encoder
            // in the process.
            QRCodeGenerator.QRCodeEncoder.QRCODE_DATA_PATH = "Resources";
            var strmode = "Byte";

            switch (strmode)
            {
                case "Byte":
                    encoder.QRCodeEncodeMode = QRCodeGenerator.QRCodeEncoder.ENCODE_MODE.BYTE;
                    break;

                case "AlphaNumeric":
                    encoder.QRCodeEncodeMode = QRCodeGenerator.QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC;
                    break;

                case "Numeric":
                    encoder.QRCodeEncodeMode = QRCodeGenerator.QRCodeEncoder.ENCODE_MODE.NUMERIC;
                    break;
            }


            encoder.QRCodeScale = scale;
            encoder.QRCodeVersion = version;
            // Only the exact uppercase letters L, M, Q and H match; any other value, such as "m",
            // leaves the error-correction setting the new encoder already had.
            if (CorrectionLevel == "L") encoder.QRCodeErrorCorrect = QRCodeGenerator.QRCodeEncoder.ERROR_CORRECTION.L; else
                if (CorrectionLevel == "M") encoder.QRCodeErrorCorrect = QRCodeGenerator.QRCodeEncoder.ERROR_CORRECTION.M; else
                if (CorrectionLevel == "Q") encoder.QRCodeErrorCorrect = QRCodeGenerator.QRCodeEncoder.ERROR_CORRECTION.Q; else
                if (CorrectionLevel == "H") encoder.QRCodeErrorCorrect = QRCodeGenerator.QRCodeEncoder.ERROR_CORRECTION.H;


            Image image = encoder.Encode(EncodingText);
            return image;
        }


    }
}
