// 008_AlveTro holds the QR code maker that this program shares with it.
namespace QRCodeGeneratorProject.Classes
{
    public class QRCodeGeneratorJalmetro : AlveTro.Classes.QRCodeGeneratorJalmetro { }
}
