/*
 * Checks that FrmImportManagerForFile throws ArgumentException for an unknown code and for a
 * configured manager class that does not resolve.
 */
using System;
using LorreRo;
using Xunit;

namespace Tests
{
    public class StartTests : ProgramFolderTest
    {
        [Fact]
        public void ImportWindowTakesItsManagerFromTheConfiguration()
        {
            // A valid code constructs and disposes without throwing.
            using (new FrmImportManagerForFile("BSoft"))
            {
            }
            // Program reopens the window on "BSoft" when this throws.
            Assert.Throws<ArgumentException>(() => new FrmImportManagerForFile("NoSuchCode"));

            SetConfig("BSoft", "ImportManagerClassName", "LorreRoManager.NoSuchManager");
            Assert.Throws<ArgumentException>(() => new FrmImportManagerForFile("BSoft"));
        }
    }
}
