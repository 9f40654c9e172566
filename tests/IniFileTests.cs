using System.IO;
using Xunit;

namespace ViceSmugglingHeists.Tests
{
    public class IniFileTests : Flow
    {
        [Fact]
        public void ReadsAndWritesKeysCaseInsensitivelyAndCreatesTheFile()
        {
            var ini = new IniFile("scripts\\ViceSmugglingHeists.ini");
            // A lowercase key and an uppercase section still find the stored value, so matching
            // ignores case.
            Assert.Equal("False", ini.Read("heist completed once", "SETTINGS"));
            // A key that is absent reads back empty and is reported as absent.
            Assert.Equal("", ini.Read("Missing", "Settings"));
            Assert.False(ini.KeyExists("Missing", "Settings"));

            ini.Write("Times Completed", "4", "Settings");
            ini.Write("Name", "Vice", "Other");
            Assert.Equal("4", ini.Read("Times Completed", "Settings"));
            Assert.True(ini.KeyExists("Name", "Other"));
            // Writing to an unknown section adds a new header to the file.
            Assert.Contains("[Other]", File.ReadAllLines(Ini));

            var created = new IniFile("scripts\\new.ini");
            created.Write("Key", "Value", "Section");
            // Writing to a missing file creates it, containing only the section header and the key
            // line.
            Assert.Equal(new[] { "[Section]", "Key=Value" }, File.ReadAllLines(Path.Combine("scripts", "new.ini")));
        }

        [Fact]
        public void DeletesKeysAndSections()
        {
            var ini = new IniFile("scripts\\ViceSmugglingHeists.ini");
            ini.Write("Name", "Vice", "Other");
            // Deleting one key leaves its sibling keys in place.
            ini.DeleteKey("Times Completed", "Settings");
            Assert.False(ini.KeyExists("Times Completed", "Settings"));
            Assert.True(ini.KeyExists("Vault Random", "Settings"));

            // Deleting a section removes all of its keys but leaves other sections readable.
            ini.DeleteSection("Settings");
            Assert.False(ini.KeyExists("Vault Random", "Settings"));
            Assert.Equal("Vice", ini.Read("Name", "Other"));
        }
    }
}
