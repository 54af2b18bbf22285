// Stand-in for Epson's cheque scanner driver, com.epson.bank.driver (not served by any registry here): a plain
// device stand-in. The scanner is the folder ChequeScanner/ under the working folder; while it is absent the
// scanner does not answer. Its feeder holds the cheques: each is <name>.txt, whose first line is the cheque's
// MICR line, with its pictures <name>_front and <name>_back (.jpg, .png or .bmp) beside it. A scan takes the
// cheques in name order (all of them, or the number of documents set), hands each one's images and MICR line to
// the callbacks, and moves its files into ChequeScanner/scanned/. Infrared images are the pictures in grey; no
// endorsement is printed.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace com.epson.bank.driver
{
    public enum ErrorCode
    {
        SUCCESS = 0, ERR_TYPE = -10, ERR_OPENED = -20, ERR_NO_PRINTER = -30, ERR_NO_TARGET = -40, ERR_NO_MEMORY = -50,
        ERR_HANDLE = -60, ERR_TIMEOUT = -70, ERR_ACCESS = -80, ERR_PARAM = -90, ERR_NOT_SUPPORT = -100, ERR_OFFLINE = -110,
        ERR_NOT_EPSON = -120, ERR_WITHOUT_CB = -130, ERR_BUFFER_OVER_FLOW = -140, ERR_REGISTRY = -150, ERR_NOT_FOUND = -220,
        ERR_IMAGE_FILEOPEN = -230, ERR_IMAGE_UNKNOWNFORMAT = -240, ERR_IMAGE_FILEREAD = -290, ERR_PAPERINSERT_TIMEOUT = -300,
        ERR_EXEC_FUNCTION = -310, ERR_EXEC_MICR = -320, ERR_EXEC_SCAN = -330, ERR_RESET = -400, ERR_THREAD = -420,
        ERR_ABORT = -430, ERR_MICR = -440, ERR_SCAN = -450, ERR_LINE_OVERFLOW = -460, ERR_NOT_EXEC = -470, ERR_SIZE = -1000,
        ERR_PAPER_PILED = -1010, ERR_PAPER_JAM = -1020, ERR_COVER_OPEN = -1030, ERR_MICR_NODATA = -1040,
        ERR_MICR_BADDATA = -1050, ERR_MICR_PARSE = -1060, ERR_MICR_NOISE = -1070, ERR_SCN_COMPRESS = -1080,
        ERR_PAPER_EXIST = -1090, ERR_PAPER_INSERT = -1100, ERR_SCN_IQA = -1120, ERR_BARCODE_NODATA = -1130,
        ERR_PRINT_DATA_LENGTH_EXCEED = -1180, ERR_PRINT_DATA_UNRECEIVE = -1190, ERR_INK_STATUS = -1200,
        ERR_EXEC_SCAN_CHECK_CONTINUOUS = -2000, ERR_EXEC_SCAN_CHECK_ONEBYONE = -2010, ERR_EXEC_SCAN_IDCARD = -2020,
        ERR_EXEC_PRINT_ROLLPAPER = -2030, ERR_EXEC_PRINT_VALIDATION = -2040, ERR_DLL_NOT_FOUND = -9000
    }

    [Flags]
    public enum ASB { ASB_SENSOR_0 = 1, ASB_SENSOR_2 = 2, ASB_JAMCHECK = 4, ASB_JAMCHECK_CODE = 8 }

    public enum ScanSide { SCAN_SIDE_FRONT, SCAN_SIDE_BACK }

    public enum ImageType { SCIMG_VISIBLE, SCIMG_INFRARED }

    public enum ImageTypeOption
    {
        SCIMG_OP_VISIBLE, SCIMG_OP_VISIBLE_COMP_OFF, SCIMG_OP_VI_VI_COMP_OFF, SCIMG_OP_VISIBLE_CARD, SCIMG_OP_VI_IR_1_PASS,
        SCIMG_OP_INFRARED, SCIMG_OP_VI_IR_2_PASS, SCIMG_OP_VI_IR_1_PASS_CARD, SCIMG_OP_VI_IR_1_PASS_CARD_F,
        SCIMG_OP_VI_VI_CARD, SCIMG_OP_VI_VI_CARD_F
    }

    public enum ScanUnit { BI_SCN_CHECK, BI_SCN_CARD }

    public enum ColorDepth { BI_COLORDEPTH_24BIT, BI_COLORDEPTH_8BIT_COLOR, BI_COLORDEPTH_1BIT, BI_COLORDEPTH_8BIT_GRAY }

    public enum MfScanDpi { BI_SCN_600DPI, BI_SCN_300DPI, BI_SCN_240DPI, BI_SCN_200DPI, BI_SCN_120DPI, BI_SCN_100DPI }

    public enum MfMicrFont { BI_MICRFONT_E13B, BI_MICRFONT_CMC7 }

    public enum PrintingStation { PRINTING_STATION_NONE, BI_ENDORSE_PHYSICAL2, BI_ENDORSE_ELECTORONIC }

    public enum MfEndorsePrintMode { BI_ENDORSE_REVERSE, BI_ENDORSE_INVERT }

    public enum MfCancel { Off, On }

    public enum Format { BI_IMG_BITMAP, BI_IMG_JPEG, BI_IMG_TIFF_MH }

    public class CScanParam
    {
        private ScanUnit media = ScanUnit.BI_SCN_CHECK;
        private ImageTypeOption light = ImageTypeOption.SCIMG_OP_VISIBLE;
        private ColorDepth rgb = ColorDepth.BI_COLORDEPTH_24BIT, ir = ColorDepth.BI_COLORDEPTH_8BIT_GRAY;
        private MfScanDpi resolution = MfScanDpi.BI_SCN_200DPI;
        private byte documents;

        public void SetScanMedia(ScanUnit value) => media = value;
        public ScanUnit GetScanMedia() => media;
        public void SetLightSourceToScan(ImageTypeOption value) => light = value;
        public ImageTypeOption GetLightSourceToScan() => light;
        public void SetRGBColorDepth(ColorDepth value) => rgb = value;
        public ColorDepth GetRGBColorDepth() => rgb;
        public void SetIRColorDepth(ColorDepth value) => ir = value;
        public ColorDepth GetIRColorDepth() => ir;
        public void SetResolution(MfScanDpi value) => resolution = value;
        public MfScanDpi GetResolution() => resolution;
        public void SetNumberOfDocuments(byte value) => documents = value;
        public byte GetNumberOfDocuments() => documents;
        internal CScanParam Copy() => (CScanParam)MemberwiseClone();
    }

    public class CMicrParam
    {
        private MfMicrFont font = MfMicrFont.BI_MICRFONT_E13B;
        private bool clearSpace, parsing;

        public void SetFont(MfMicrFont value) => font = value;
        public MfMicrFont GetFont() => font;
        public void SetClearSpace(bool value) => clearSpace = value;
        public bool GetClearSpace() => clearSpace;
        public void SetParsing(bool value) => parsing = value;
        internal CMicrParam Copy() => (CMicrParam)MemberwiseClone();
    }

    public class COptionParam
    {
        private MfEndorsePrintMode mode = MfEndorsePrintMode.BI_ENDORSE_REVERSE;
        private MfCancel cancel = MfCancel.Off;

        public void SetEndorsePrintMode(MfEndorsePrintMode value) => mode = value;
        public MfEndorsePrintMode GetEndorsePrintMode() => mode;
        public void SetPrnDataUnreceiveCancel(MfCancel value) => cancel = value;
        public MfCancel GetPrnDataUnreceiveCancel() => cancel;
        internal COptionParam Copy() => (COptionParam)MemberwiseClone();
    }

    public class CMicrResult
    {
        internal int TransactionNumber;
        internal string Micr;

        public int GetTransactionNumber() => TransactionNumber;
        public string GetMicrStr() => Micr;
    }

    public class CImageResult
    {
        private ScanSide face;
        private ImageType light;
        private MfScanDpi resolution;
        private ColorDepth depth;
        private Format format;
        internal int TransactionNumber;
        internal Image Bitmap;
        internal byte[] Data;

        public void SetFace(ScanSide value) => face = value;
        public ScanSide GetFace() => face;
        public void SetLightSource(ImageType value) => light = value;
        public ImageType GetLightSource() => light;
        public void SetResolution(MfScanDpi value) => resolution = value;
        public void SetColorDepth(ColorDepth value) => depth = value;
        public void SetFormat(Format value) => format = value;
        internal Format GetFormat() => format;
        public int GetTransactionNumber() => TransactionNumber;
        public Image GetBitmapImage() => Bitmap;
        /// <summary>The picture in the format asked for (JPEG or TIFF); null for BI_IMG_BITMAP.</summary>
        public Stream GetImageData() => Data == null ? null : new MemoryStream(Data);
        public int GetImageSize() => Data?.Length ?? 0;
    }

    public class CApp
    {
        private const string Feeder = "ChequeScanner";
        private CScanParam scanParam = new CScanParam();
        private CMicrParam micrParam = new CMicrParam();
        private COptionParam optionParam = new COptionParam();
        private object endorseParam;
        private Action onImage, onMicr;
        private int transaction;
        private string cheque;

        public class Property
        {
            internal byte Documents;

            public void SetNumberOfDocuments(byte value) => Documents = value;
        }

        /// <summary>How many cheques a scan takes; 0 takes all in the feeder.</summary>
        public Property m_objProperty = new Property();

        public ErrorCode InitDevice() => Directory.Exists(Feeder) ? ErrorCode.SUCCESS : ErrorCode.ERR_NO_PRINTER;
        public ErrorCode ExitDevice() => ErrorCode.SUCCESS;
        public ErrorCode LoadEndorseFile() => ErrorCode.SUCCESS;
        public bool IsScanningCardIR1PassSupported() => false;
        public ErrorCode CancelError() => ErrorCode.SUCCESS;
        public ErrorCode CancelScan() => ErrorCode.SUCCESS;
        public ErrorCode PhysicalEndorseFunction(uint transactionNumber) => ErrorCode.SUCCESS;
        public ErrorCode ElectronicEndorseFunction(uint transactionNumber) => ErrorCode.SUCCESS;

        /// <summary>No sensor is set: the feeder has no cover and does not jam.</summary>
        public ErrorCode GetDeviceStatus(ref ASB status)
        {
            status = 0;
            return ErrorCode.SUCCESS;
        }

        /// <summary>Never called back: the feeder does not jam, nor does its cover open.</summary>
        public void SetProcessErrorCallback(Action<ErrorCode> callback) { }
        public void SetImageCallback(Action callback) => onImage = callback;
        public void SetMicrCallback(Action callback) => onMicr = callback;
        public void SetPhysicalEndorseCallback(Action<uint> callback) { }
        public void SetElectronicEndorseCallback(Action<uint> callback) { }

        public ErrorCode GetScanParam(ref CScanParam param) { param = scanParam.Copy(); return ErrorCode.SUCCESS; }
        public ErrorCode SetScanParam(CScanParam param) { scanParam = param.Copy(); return ErrorCode.SUCCESS; }
        public ErrorCode GetMicrParam(ref CMicrParam param) { param = micrParam.Copy(); return ErrorCode.SUCCESS; }
        public ErrorCode SetMicrParam(CMicrParam param) { micrParam = param.Copy(); return ErrorCode.SUCCESS; }
        public ErrorCode GetOptionParam(ref COptionParam param) { param = optionParam.Copy(); return ErrorCode.SUCCESS; }
        public ErrorCode SetOptionParam(COptionParam param) { optionParam = param.Copy(); return ErrorCode.SUCCESS; }

        /// <summary>The endorsement settings are kept as the caller gives them; until then its own object stays.</summary>
        public ErrorCode GetEndorseParam<T>(ref T param)
        {
            if (endorseParam is T kept) param = kept;
            return ErrorCode.SUCCESS;
        }

        public ErrorCode SetEndorseParam(object param) { endorseParam = param; return ErrorCode.SUCCESS; }

        public ErrorCode ScanCheck() => Scan();
        /// <summary>
        /// In this stub a card scan reads the same cheque feeder as ScanCheck, taking its .txt
        /// files and pictures, whereas Epson's driver scans a card.
        /// </summary>
        public ErrorCode ScanCard() => Scan();

        /// <summary>Hands each cheque of the feeder to the image and MICR callbacks, then moves its files out.</summary>
        private ErrorCode Scan()
        {
            if (!Directory.Exists(Feeder)) return ErrorCode.ERR_NO_PRINTER;
            var cheques = Directory.GetFiles(Feeder, "*.txt").OrderBy(f => f, StringComparer.Ordinal).ToList();
            if (cheques.Count == 0) return ErrorCode.ERR_PAPER_INSERT;
            if (m_objProperty.Documents > 0) cheques = cheques.Take(m_objProperty.Documents).ToList();
            string done = Directory.CreateDirectory(Path.Combine(Feeder, "scanned")).FullName;
            foreach (string file in cheques)
            {
                cheque = file;
                transaction++;
                onImage?.Invoke();
                onMicr?.Invoke();
                string name = Path.GetFileNameWithoutExtension(file);
                foreach (string part in Directory.GetFiles(Feeder, name + "*").Where(p => p == file || Path.GetFileNameWithoutExtension(p) == name + "_front"
                    || Path.GetFileNameWithoutExtension(p) == name + "_back"))
                    File.Move(part, Path.Combine(done, transaction.ToString("000") + "_" + Path.GetFileName(part)));
            }
            cheque = null;
            return ErrorCode.SUCCESS;
        }

        public ErrorCode GetMicr(ref CMicrResult result)
        {
            if (cheque == null) return ErrorCode.ERR_NOT_EXEC;
            string micr = File.ReadLines(cheque).FirstOrDefault()?.Trim();
            if (string.IsNullOrEmpty(micr)) return ErrorCode.ERR_MICR_NODATA;
            result.TransactionNumber = transaction;
            result.Micr = micr;
            return ErrorCode.SUCCESS;
        }

        public ErrorCode GetScanImage(ref CImageResult result)
        {
            if (cheque == null) return ErrorCode.ERR_NOT_EXEC;
            string name = Path.Combine(Path.GetDirectoryName(cheque), Path.GetFileNameWithoutExtension(cheque))
                + (result.GetFace() == ScanSide.SCAN_SIDE_BACK ? "_back" : "_front");
            string picture = new[] { ".jpg", ".png", ".bmp" }.Select(e => name + e).FirstOrDefault(File.Exists);
            if (picture == null) return ErrorCode.ERR_IMAGE_FILEOPEN;
            Bitmap image;
            using (var file = Image.FromFile(picture)) image = new Bitmap(file);
            if (result.GetLightSource() == ImageType.SCIMG_INFRARED)
                for (int x = 0; x < image.Width; x++)
                    for (int y = 0; y < image.Height; y++)
                    {
                        int grey = (int)(image.GetPixel(x, y).GetBrightness() * 255);
                        image.SetPixel(x, y, Color.FromArgb(grey, grey, grey));
                    }
            result.TransactionNumber = transaction;
            result.Bitmap = image;
            result.Data = null;
            if (result.GetFormat() != Format.BI_IMG_BITMAP)
                using (var stream = new MemoryStream())
                {
                    image.Save(stream, result.GetFormat() == Format.BI_IMG_JPEG ? ImageFormat.Jpeg : ImageFormat.Tiff);
                    result.Data = stream.ToArray();
                }
            return ErrorCode.SUCCESS;
        }
    }
}
