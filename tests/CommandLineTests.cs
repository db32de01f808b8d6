/*
 * Tests how command-line arguments become tprns fields and form ids, and how the start-up clean-up
 * removes an earlier run's PTI file. Each call overwrites the shared static tprns fields.
 */
using System.IO;
using Xunit;

namespace Wellebex.Tests
{
    public class CommandLineTests
    {
        /// <summary>
        /// The arguments include the program name first, as the tests pass them.
        /// </summary>
        static bool Run(out string sMsg, params string[] args)
        {
            return utt.CreateTprnImportDirect(args, out sMsg);
        }

        [Fact]
        public void CreateTprnImportDirectReadsFormIdAndFields()
        {
            string sMsg;
            // The fifth letter picks the form: C gives 100, W 110, B 170, N 180.
            Assert.True(Run(out sMsg, "Wellebex.exe", "0001C"));
            Assert.Equal(100, tprns.iFormId);
            Assert.True(Run(out sMsg, "Wellebex.exe", "0001W"));
            Assert.Equal(110, tprns.iFormId);
            Assert.Equal("0001W", tprns.str5);

            // B and N need a second argument of pipe-separated fields; the amount accepts a comma
            // or a dot, so 30,00 and 12.50 both parse.
            Assert.True(Run(out sMsg, "Wellebex.exe", "0001B", "1|R0000001|GOT|30,00|x|y"));
            Assert.Equal(170, tprns.iFormId);
            Assert.Equal("1", tprns.szMkd);
            Assert.Equal("R0000001", tprns.szRacStol);
            Assert.Equal("GOT", tprns.szNP);
            Assert.Equal(30.00m, tprns.dIznos);
            Assert.Equal("x", tprns.szZe);
            Assert.Equal("y", tprns.szPom);
            Assert.True(Run(out sMsg, "Wellebex.exe", "0001N", "1|S1|GOT|12.50|x|x"));
            Assert.Equal(180, tprns.iFormId);
            Assert.Equal(12.50m, tprns.dIznos);

            Assert.False(Run(out sMsg, "Wellebex.exe", "0001X"));
            Assert.StartsWith("Error predviđeno peto slovo", sMsg);
            Assert.False(Run(out sMsg, "Wellebex.exe", "001"));
            Assert.StartsWith("Error prvi argument mora imati 5 znakova", sMsg);
            Assert.False(Run(out sMsg, "Wellebex.exe", "0001B"));
            Assert.StartsWith("Error za otvaranje forme narukvice moramo imati tri argumenta", sMsg);
            Assert.False(Run(out sMsg, "Wellebex.exe", "0001N"));
            // Five fields are too few: at least six are required.
            Assert.False(Run(out sMsg, "Wellebex.exe", "0001N", "1|S1|GOT|0|x"));
            Assert.StartsWith("Error za otvaranje forme narukvice moramo imati min 6 podataka", sMsg);
            Assert.False(Run(out sMsg, "Wellebex.exe"));
        }

        /// <summary>In the working folder tools/setup.sh prepares, the start's clean-up finds an earlier run's PTI file.</summary>
        [Fact]
        public void CheckAndDeletePtiFilesRemovesEarlierResults()
        {
            TestEnv.InWork(() =>
            {
                string sMsg;
                tprns.str5 = "0001X";
                // This writes PTI-0001X.PTI for the current tprns.str5, which the clean-up then
                // has to find and delete.
                utt.CreateInfoPtiFile("FALSE", "earlier run");
                Assert.True(utt.CheckAndDeletePtiFiles(out sMsg), sMsg);
                Assert.False(File.Exists(@"C:\1XSERVIS\PTI-0001X.PTI"));
            });
        }
    }
}
