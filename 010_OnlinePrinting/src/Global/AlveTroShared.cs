// 008_AlveTro holds the printer and the QR code maker that this program shares with it (its own copy of
// QRCodeGeneratorJalmetro stays out of the build as a repeat).
namespace OnlinePrinting.Global
{
    public class Printer : AlveTro.Global.Printer { }
}

namespace OnlinePrinting.Classes
{
    public class QRCodeGeneratorJalmetro : AlveTro.Classes.QRCodeGeneratorJalmetro { }
}
