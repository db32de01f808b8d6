// Stand-in for the PdfFileWriter library's Barcode128 (PdfFileWriter is not served by NuGet): only
// what PrnEan calls. A Code 128 encoder: code set C for an even number of digits (PrnEan's codes),
// otherwise code set B (printable ASCII).
namespace PdfFileWriter
{
    public class Barcode128
    {
        // bar, space, bar, ... widths in modules of the symbols 0..105, then the stop symbol
        static readonly string[] Symbols =
        {
            "212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213",
            "221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132",
            "221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211",
            "212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313",
            "231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331",
            "231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111",
            "314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214",
            "112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111",
            "111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141",
            "214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141",
            "114131", "311141", "411131", "211412", "211214", "211232", "2331112"
        };
        const int StartB = 104;
        const int StartC = 105;
        const int Stop = 106;

        public readonly string Text;
        /// <summary>Module widths, bars at even indices.</summary>
        internal readonly int[] BarArray;

        public Barcode128(string Text)
        {
            this.Text = Text;
            bool CodeC = Text.Length % 2 == 0 && Text.Length > 0;
            foreach (char c in Text)
            {
                CodeC &= c >= '0' && c <= '9';
            }
            System.Collections.Generic.List<int> Codes = new System.Collections.Generic.List<int>();
            Codes.Add(CodeC ? StartC : StartB);
            for (int i = 0; i < Text.Length; i += CodeC ? 2 : 1)
            {
                Codes.Add(CodeC ? int.Parse(Text.Substring(i, 2)) : Text[i] - 32);
            }
            int Check = Codes[0];
            for (int i = 1; i < Codes.Count; i++)
            {
                Check += i * Codes[i];
            }
            Codes.Add(Check % 103);
            Codes.Add(Stop);
            System.Text.StringBuilder Widths = new System.Text.StringBuilder();
            foreach (int Code in Codes)
            {
                Widths.Append(Symbols[Code]);
            }
            BarArray = new int[Widths.Length];
            for (int i = 0; i < Widths.Length; i++)
            {
                BarArray[i] = Widths[i] - '0';
            }
        }
    }
}
