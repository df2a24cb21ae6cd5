using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Uart_Debug;
using Xunit;

namespace uart_debug.Tests
{
    /// <summary>The sample's real listing, read as opening a project reads it.</summary>
    public class ListFileTests
    {
        public ListFileTests()
        {
            Sample.LoadListing();
        }

        [Fact]
        public void ASourceLineMapsToItsAddressAndBack()
        {
            uint address;
            Assert.Equal(0u, ListFile.CanBeABreakPoint("main.c", "8", out address));
            Assert.NotEqual(0u, address);
            // An address inside the line's block finds the line and the block's last instruction.
            Assert.Equal("main.c:8", ListFile.Address2FileLine(address + 4));
            Assert.Equal(Sample.Address(9) - 2, ListFile.Address2EndAddress(address + 4));
            Assert.Null(ListFile.Address2FileLine(0x1000));
        }

        [Fact]
        public void SymbolsMapToTheirAddresses()
        {
            Assert.Equal(Sample.Address(14), ListFile.GetaSymbolAddress("main"));
            Assert.Equal(0u, ListFile.GetaSymbolAddress("no_such_symbol"));
        }

        [Fact]
        public void LinesAfterCpsidOrWithoutCodeCannotBeBreakpoints()
        {
            uint address;
            Assert.Equal(1u, ListFile.CanBeABreakPoint("main.c", "18", out address));
            Assert.Equal(2u, ListFile.CanBeABreakPoint("main.c", "16", out address));
            Assert.Equal(2u, ListFile.CanBeABreakPoint("nofile.c", "8", out address));
            // The first instruction after cpsie i (line 19) begins line 23.
            uint after = ListFile.getFirstInstrctionAfterCPIEI(ListFile.GetaSymbolAddress("main"));
            Assert.Equal(Sample.Address(19) + 2, after);
            Assert.Equal("main.c:23", ListFile.Address2FileLine(after));
        }

        [Fact]
        public void CallsInABlockAreCounted()
        {
            // Line 23's first block, after cpsie i, calls delay.
            uint start = Sample.Address(19) + 2;
            Assert.Equal(1, ListFile.howMuchBLandBLX(start, ListFile.Address2EndAddress(start)));
            Assert.Equal(0, ListFile.howMuchBLandBLX(Sample.Address(8), ListFile.Address2EndAddress(Sample.Address(8))));
        }

        [Fact]
        public void ListingsWithDrivelessHeadersOrWithoutLineInfoLoad()
        {
            string[] lines = File.ReadAllLines(project.ListFilePath);
            string path = Path.Combine(Path.GetTempPath(), "uart_debug_test.lst");
            uint main = ListFile.GetaSymbolAddress("main"), row8 = Sample.Address(8);

            // A makefile build's headers, such as "../main.c:8".
            File.WriteAllLines(path, lines.Select(l => l.Replace("C:/GEC/demo/", "../")));
            ListFile.clear();
            Assert.True(ListFile.OpenListFile(path));
            Assert.Equal(row8, Sample.Address(8));

            // Firmware built without line info: no headers; the symbols still map.
            File.WriteAllLines(path, lines.Where(l => !l.StartsWith("C:/GEC/demo/")));
            ListFile.clear();
            Assert.True(ListFile.OpenListFile(path));
            Assert.Equal(main, ListFile.GetaSymbolAddress("main"));
            uint address;
            Assert.Equal(2u, ListFile.CanBeABreakPoint("main.c", "8", out address));
            File.Delete(path);
        }

        [Fact]
        public async Task MakingTheListingDrainsTheToolsWarnings()
        {
            // An objdump that writes more warnings than a pipe holds before the listing.
            string folder = Path.Combine(Path.GetTempPath(), "uart_debug_tool");
            string tool = Path.Combine(folder, "arm-none-eabi-objdump");
            Directory.CreateDirectory(folder);
            File.WriteAllText(tool, "#!/bin/sh\nhead -c 200000 /dev/zero | tr '\\0' w >&2\n"
                + "PATH=${PATH#*:} exec arm-none-eabi-objdump \"$@\"\n");
            Process.Start("chmod", "+x " + tool).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                File.Delete(project.ListFilePath);
                Task<bool> made = Task.Run(() => ListFile.CreatDebugListFile(project.ElfFilePath, project.ListFilePath));
                Assert.Same(made, await Task.WhenAny(made, Task.Delay(30000)));
                Assert.True(await made);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ProjectExistsReportsEachCase()
        {
            string message;
            string folder = Path.Combine(Path.GetTempPath(), "uart_debug_project");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);

            project.Path = null;
            Assert.False(project.Exists(out message));
            Assert.Equal("第一次打开调试器", message);

            project.Path = folder;
            Assert.Equal("uart_debug_project", project.Name);
            Assert.False(project.Exists(out message));
            Assert.Equal("工程目录不存在！", message);

            Directory.CreateDirectory(Path.Combine(folder, "Debug"));
            Assert.False(project.Exists(out message));
            Assert.Equal("elf文件不存在，请退出调试重新编译！", message);

            File.WriteAllText(project.ElfFilePath, "");
            Assert.False(project.Exists(out message));
            Assert.Equal("HEX文件不存在！", message);

            File.WriteAllText(project.HexFilePath, "");
            Assert.True(project.Exists(out message));
            Directory.Delete(folder, true);
        }
    }
}
