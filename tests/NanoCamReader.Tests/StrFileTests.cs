/*
 * Checks that StrFile turns a file size into numbered read-part commands that carry the file name,
 * and that IsAllBytes holds only once every ArrParts entry is set.
 */
using System;
using System.Linq;
using Xunit;

namespace NanoCamReader.Tests
{
    public class StrFileTests
    {
        // A file is read in 512-byte parts: one 52 command a part, complete once every part is in.
        [Fact]
        public void FileIsReadInPartsOf512Bytes()
        {
            StrFile file = new StrFile { Name = "IMG00001.JPG" };
            // 1025 bytes needs three parts: 512 + 512 + 1.
            file.Size = 1025;
            var commands = file.GetCommandsDevice();
            Assert.Equal(3, commands.Count);
            Assert.All(commands, c => Assert.Equal(TypeCommand.ReadPartFile, c.Type));
            // Each command's part index is the UInt16 starting three bytes before its buffer's
            // end.
            Assert.Equal(new ushort[] { 0, 1, 2 }, commands.Select(c => BitConverter.ToUInt16(c.Buf, c.Buf.Length - 3)));
            // Buf[1] holds the name length, and the name starts at offset 2.
            Assert.Equal("IMG00001.JPG", System.Text.Encoding.ASCII.GetString(commands[0].Buf, 2, commands[0].Buf[1]));
            file.ArrParts[0] = file.ArrParts[2] = 1;
            Assert.False(file.IsAllBytes());
            file.ArrParts[1] = 1;
            Assert.True(file.IsAllBytes());
            // A zero size gives no parts, so no commands.
            file.Size = 0;
            Assert.Empty(file.GetCommandsDevice());
        }
    }
}
