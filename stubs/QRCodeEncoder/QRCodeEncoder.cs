// Stand-in for the QRCodeGenerator.QRCodeEncoder library (not served by any registry here): it hands the
// encoding on to the served QRCoder package and keeps the old encoder's settings.
using System.Drawing;

namespace QRCodeGenerator
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        /// <summary>Where the old encoder read its tables; QRCoder needs none, so it is only kept.</summary>
        public static string QRCODE_DATA_PATH = "";

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;

        public int QRCodeScale { get; set; } = 4;

        /// <summary>The symbol's version (size); 0 lets the encoder pick the smallest that fits.</summary>
        public int QRCodeVersion { get; set; } = 7;

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        /// <summary>A black-on-white picture of the code, QRCodeScale pixels a module. Byte mode takes the text as
        /// UTF-8; the other modes let QRCoder choose. Text that does not fit the version throws.</summary>
        public Bitmap Encode(string content)
        {
            var level = QRCodeErrorCorrect == ERROR_CORRECTION.L ? QRCoder.QRCodeGenerator.ECCLevel.L
                : QRCodeErrorCorrect == ERROR_CORRECTION.Q ? QRCoder.QRCodeGenerator.ECCLevel.Q
                : QRCodeErrorCorrect == ERROR_CORRECTION.H ? QRCoder.QRCodeGenerator.ECCLevel.H : QRCoder.QRCodeGenerator.ECCLevel.M;
            using (var generator = new QRCoder.QRCodeGenerator())
            using (var data = generator.CreateQrCode(content, level, QRCodeEncodeMode == ENCODE_MODE.BYTE, false,
                       QRCoder.QRCodeGenerator.EciMode.Default, QRCodeVersion > 0 ? QRCodeVersion : -1))
            using (var code = new QRCoder.QRCode(data))
                return code.GetGraphic(QRCodeScale);
        }
    }
}
