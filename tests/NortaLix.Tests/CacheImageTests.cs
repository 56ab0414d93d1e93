/*
 * Builds a dicomdata tree in a fresh temporary folder and checks what CacheImage.Load finds there.
 * Each folder under storescp becomes one study, with its file count, total byte size and the
 * folder's write time. Each file under printscp/images becomes one print image.
 */
using System;
using System.IO;
using CacheData;
using Xunit;

namespace NortaLix.Tests
{
    public class CacheImageTests
    {
        [Fact]
        public void LoadListsTheReceivedStudiesAndPrintImages()
        {
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string study = Path.Combine(root, "dicomdata", "storescp", "1.2.3");
            string images = Path.Combine(root, "dicomdata", "printscp", "images");
            Directory.CreateDirectory(study);
            Directory.CreateDirectory(images);
            File.WriteAllText(Path.Combine(study, "a.dcm"), "abc");
            File.WriteAllText(Path.Combine(study, "b.dcm"), "abcde");
            File.WriteAllText(Path.Combine(images, "b.png"), "ab");
            File.WriteAllText(Path.Combine(images, "a.jpg"), "abcd");
            // The same fixed time is set on the study folder and on a.jpg, so that the exact text
            // format of the received time can be checked.
            DateTime received = new DateTime(2026, 11, 5, 8, 9, 10);
            Directory.SetLastWriteTime(study, received);
            File.SetLastWriteTime(Path.Combine(images, "a.jpg"), received);

            CacheImage.Load(root);

            Assert.Single(CacheImage.PacsScpStudies);
            Assert.Equal("1.2.3", CacheImage.PacsScpStudies[0].directory_name);
            // The two files of 3 and 5 bytes give an instance count of 2 and a size of "8", held
            // as a string.
            Assert.Equal(2, CacheImage.PacsScpStudies[0].instance_count);
            Assert.Equal("8", CacheImage.PacsScpStudies[0].size);
            // The received time comes from the folder's last write time, formatted as "yyyy-MM-dd
            // HH:mm:ss", and year_month is cut from that same time.
            Assert.Equal("2026-11-05 08:09:10", CacheImage.PacsScpStudies[0].received_time);
            Assert.Equal("2026-11", CacheImage.PacsScpStudies[0].year_month);
            // b.png is written first but is expected second, so the print images must be listed by
            // name and not in the order they were created.
            Assert.Equal(new[] { "a.jpg", "b.png" }, CacheImage.PrintStationStudies.ConvertAll(s => s.name));
            Assert.Equal("4", CacheImage.PrintStationStudies[0].size);
            Assert.Equal("2026-11-05 08:09:10", CacheImage.PrintStationStudies[0].received_time);
            Assert.Equal("2026-11", CacheImage.PrintStationStudies[0].year_month);
        }

        [Fact]
        public void LoadWithoutDicomdataGivesEmptyLists()
        {
            // The lists are static, so a Load on a root with no dicomdata folder must replace what
            // an earlier Load filled, not keep it, and it must not throw.
            CacheImage.Load(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

            Assert.Empty(CacheImage.PacsScpStudies);
            Assert.Empty(CacheImage.PrintStationStudies);
        }
    }
}
