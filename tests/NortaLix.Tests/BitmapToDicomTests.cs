/*
 * Builds a 3×2 PNG, converts it with BitmapToDicom.ImportImage, saves the result and then parses
 * the written file byte by byte, so the checks cover the file meta group, the values copied from
 * PatientInfo and the raw pixel layout. The parsing does not depend on the saving code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using Dicom;
using JpegToDicom;
using Xunit;

namespace NortaLix.Tests
{
    public class BitmapToDicomTests
    {
        /// <summary>
        /// The elements of a Part 10 file in explicit VR little endian, by group and element.
        /// </summary>
        private static Dictionary<uint, byte[]> ReadElements(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            Assert.Equal("DICM", Encoding.ASCII.GetString(bytes, 128, 4));
            Dictionary<uint, byte[]> elements = new Dictionary<uint, byte[]>();
            // Elements start after the 128-byte preamble and the 4-byte "DICM" marker checked
            // above.
            int i = 132;
            while (i < bytes.Length)
            {
                // Group and element are each little-endian 16-bit numbers. The key puts the group
                // in the high half, so group 0x0028, element 0x0010 becomes 0x00280010, the same
                // packing the assertions below use.
                uint tag = (uint)BitConverter.ToUInt16(bytes, i) << 16 | BitConverter.ToUInt16(bytes, i + 2);
                bool longLength = Encoding.ASCII.GetString(bytes, i + 4, 2) == "OB";
                // Only OB is read in the long form: a 2-byte VR, 2 reserved bytes and a 4-byte
                // length, 12 header bytes in all. Every other VR has a 2-byte length and an 8-byte
                // header, so this helper reads only files whose long-length elements are all OB.
                int length = longLength ? BitConverter.ToInt32(bytes, i + 8) : BitConverter.ToUInt16(bytes, i + 6);
                i += longLength ? 12 : 8;
                // Dictionary.Add throws on a repeated key, so each tag must appear only once in
                // the file.
                elements.Add(tag, bytes.Skip(i).Take(length).ToArray());
                i += length;
            }
            return elements;
        }

        private static string Text(Dictionary<uint, byte[]> elements, uint tag)
        {
            // Values are padded to an even length with a space or, for UI, a zero byte. "N/A" is
            // therefore stored as "N/A " and compared as "N/A". A tag that is missing throws
            // KeyNotFoundException instead of comparing as empty.
            return Encoding.ASCII.GetString(elements[tag]).TrimEnd(' ', '\0');
        }

        [Fact]
        public void ImportedImageIsSavedWithItsValuesAndRgbPixels()
        {
            string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap bitmap = new Bitmap(3, 2))
            {
                // Each pixel gets red 10·x, green 100+y and blue 200+x+y, so the pixel at (2,1) is
                // 20,101,203.
                for (int y = 0; y < 2; y++)
                    for (int x = 0; x < 3; x++)
                        bitmap.SetPixel(x, y, Color.FromArgb(10 * x, 100 + y, 200 + x + y));
                bitmap.Save(image, ImageFormat.Png);
            }
            DicomUID series = BitmapToDicom.GenerateUid();
            DicomUID instance = BitmapToDicom.GenerateUid();
            // Two calls must give different UIDs, because the series and the instance are told
            // apart by them.
            Assert.NotEqual(series.UID, instance.UID);
            PatientInfo info = new PatientInfo
            {
                PatientId = "261213203000", PatientName = "N/A", Age = "0", PatientSex = "UN",
                ModalitiesInStudy = "", Modality = "Printer", NumberOfSeriesRelatedInstances = "2",
                StudyInstanceUID = series.UID, SeriesInstanceUID = series.UID, SOPInstanceUID = instance.UID,
                SOPClassUID = DicomUID.UltrasoundImageStorage.UID, InstanceNumber = "1"
            };

            string saved = Path.Combine(Path.GetTempPath(), instance.UID + ".dcm");
            BitmapToDicom.ImportImage(image, info).Save(saved);

            Dictionary<uint, byte[]> elements = ReadElements(saved);
            Assert.Equal(instance.UID, Text(elements, 0x00020003));
            Assert.Equal("1.2.840.10008.1.2.1", Text(elements, 0x00020010));
            Assert.Equal("261213203000", Text(elements, 0x00100020));
            Assert.Equal("N/A", Text(elements, 0x00100010));
            // The empty ModalitiesInStudy must still be written as an element of zero length. If
            // it were left out, Text would throw instead of returning "".
            Assert.Equal("", Text(elements, 0x00080061));
            Assert.Equal("Printer", Text(elements, 0x00080060));
            Assert.Equal("2", Text(elements, 0x00201209));
            Assert.Equal(series.UID, Text(elements, 0x0020000D));
            Assert.Equal(series.UID, Text(elements, 0x0020000E));
            Assert.Equal(instance.UID, Text(elements, 0x00080018));
            Assert.Equal("1.2.840.10008.5.1.4.1.1.6.1", Text(elements, 0x00080016));
            Assert.Equal("RGB", Text(elements, 0x00280004));
            // Rows and Columns are US values read as 16-bit numbers: 2 rows for the bitmap's
            // height and 3 columns for its width.
            Assert.Equal(2, BitConverter.ToUInt16(elements[0x00280010], 0));
            Assert.Equal(3, BitConverter.ToUInt16(elements[0x00280011], 0));
            // Rows run top to bottom and each pixel is R,G,B with no alpha or padding: row 0 is
            // (0,100,200),(10,100,201),(20,100,202) and row 1 starts with 0,101,201.
            byte[] pixels = { 0, 100, 200, 10, 100, 201, 20, 100, 202, 0, 101, 201, 10, 101, 202, 20, 101, 203 };
            Assert.Equal(pixels, elements[0x7FE00010]);
        }
    }
}
