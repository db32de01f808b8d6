// Stand-in for the PdfFileWriter library's PdfQRCode (PdfFileWriter is not served by NuGet): only the
// members PrnEan calls. The QR matrix comes from QRCoder (NuGet QRCoder 1.8.1).
using QRCoder;

namespace PdfFileWriter
{
    public enum ErrorCorrection { M }

    public class PdfQRCode
    {
        internal readonly bool[,] Matrix;
        internal readonly int QuietZone;

        /// <summary>QuietZone: the white border around the code, in modules.</summary>
        public PdfQRCode(PdfDocument Document, string DataString, ErrorCorrection ErrorCorrection, int QuietZone)
        {
            this.QuietZone = QuietZone;
            using (QRCodeGenerator Generator = new QRCodeGenerator())
            using (QRCodeData Data = Generator.CreateQrCode(DataString, QRCodeGenerator.ECCLevel.M))
            {
                // QRCoder's matrix carries a 4 module quiet zone of its own
                int Count = Data.ModuleMatrix.Count - 8;
                Matrix = new bool[Count, Count];
                for (int Row = 0; Row < Count; Row++)
                {
                    for (int Col = 0; Col < Count; Col++)
                    {
                        Matrix[Row, Col] = Data.ModuleMatrix[Row + 4][Col + 4];
                    }
                }
            }
        }
    }
}
