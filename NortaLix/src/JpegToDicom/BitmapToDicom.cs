/*
 * Converts an image file into a DICOM file in memory. ImportImage loads the image, reads its size
 * and passes it to GetRgbPixels, which returns interleaved 8-bit RGB bytes. It then copies every
 * PatientInfo value into a new dataset under its attribute, describes the pixel layout, and wraps
 * the dataset in a DicomFile that it returns without writing to disk.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Dicom;
using Dicom.IO.Buffer;

namespace JpegToDicom
{
    /// <summary>
    /// Turns an image file (JPEG, PNG, BMP...) into a DICOM file holding the given patient values
    /// and the image as 8-bit RGB pixels.
    /// </summary>
    public static class BitmapToDicom
    {
        /// <summary>
        /// Returns a fresh UID from the library's generator, which callers can use for the study,
        /// series and SOP instance UID fields of PatientInfo.
        /// </summary>
        public static DicomUID GenerateUid()
        {
            return DicomUID.Generate();
        }

        public static DicomFile ImportImage(string path, PatientInfo info)
        {
            int rows;
            int columns;
            byte[] pixels;
            // The bitmap is disposed once its size and pixels have been read, so the image file is
            // released before the dataset is built.
            using (Bitmap bitmap = new Bitmap(path))
            {
                rows = bitmap.Height;
                columns = bitmap.Width;
                pixels = GetRgbPixels(bitmap);
            }

            DicomDataset dataset = new DicomDataset();
            // Each string from info is passed to the dataset unchanged, with no formatting or
            // checking here.
            dataset.Add(DicomTag.PatientID, info.PatientId);
            dataset.Add(DicomTag.PatientName, info.PatientName);
            dataset.Add(DicomTag.PatientAge, info.Age);
            dataset.Add(DicomTag.PatientBirthDate, info.PatientBirthDate);
            dataset.Add(DicomTag.PatientSex, info.PatientSex);
            dataset.Add(DicomTag.StudyDate, info.StudyDate);
            dataset.Add(DicomTag.StudyTime, info.StudyTime);
            dataset.Add(DicomTag.AccessionNumber, info.AccessionNumber);
            dataset.Add(DicomTag.ReferringPhysicianName, info.ReferringPhysicianName);
            dataset.Add(DicomTag.SeriesNumber, info.SeriesNumber);
            dataset.Add(DicomTag.StudyID, info.StudyId);
            dataset.Add(DicomTag.ModalitiesInStudy, info.ModalitiesInStudy);
            dataset.Add(DicomTag.Modality, info.Modality);
            dataset.Add(DicomTag.NumberOfStudyRelatedInstances, info.NumberOfStudyRelatedInstances);
            dataset.Add(DicomTag.NumberOfStudyRelatedSeries, info.NumberOfStudyRelatedSeries);
            dataset.Add(DicomTag.NumberOfSeriesRelatedInstances, info.NumberOfSeriesRelatedInstances);
            dataset.Add(DicomTag.PatientOrientation, info.PatientOrientation);
            dataset.Add(DicomTag.ImageLaterality, info.ImageLaterality);
            dataset.Add(DicomTag.StudyInstanceUID, info.StudyInstanceUID);
            dataset.Add(DicomTag.SeriesInstanceUID, info.SeriesInstanceUID);
            dataset.Add(DicomTag.SOPInstanceUID, info.SOPInstanceUID);
            dataset.Add(DicomTag.SOPClassUID, info.SOPClassUID);
            dataset.Add(DicomTag.InstanceNumber, info.InstanceNumber);

            // These attributes must match the buffer from GetRgbPixels: three unsigned 8-bit
            // samples per pixel, and PlanarConfiguration 0 means they are interleaved as R,G,B per
            // pixel, not as separate colour planes.
            dataset.Add(DicomTag.SamplesPerPixel, (ushort)3);
            dataset.Add(DicomTag.PhotometricInterpretation, "RGB");
            dataset.Add(DicomTag.PlanarConfiguration, (ushort)0);
            // Rows is the image height and Columns the width.
            dataset.Add(DicomTag.Rows, (ushort)rows);
            dataset.Add(DicomTag.Columns, (ushort)columns);
            dataset.Add(DicomTag.BitsAllocated, (ushort)8);
            dataset.Add(DicomTag.BitsStored, (ushort)8);
            dataset.Add(DicomTag.HighBit, (ushort)7);
            dataset.Add(DicomTag.PixelRepresentation, (ushort)0);
            // The pixel array is stored as OB data behind a memory buffer.
            dataset.Add(new DicomOtherByte(DicomTag.PixelData, new MemoryByteBuffer(pixels)));
            return new DicomFile(dataset);
        }

        /// <summary>
        /// The pixels row by row, each as red, green, blue.
        /// </summary>
        private static byte[] GetRgbPixels(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            // Three bytes per pixel, so a 640x480 image gives 921,600 bytes.
            byte[] pixels = new byte[width * height * 3];
            byte[] row = new byte[width * 4];
            // Requesting Format32bppArgb makes GDI+ present any source format as four bytes per
            // pixel, so a single loop serves JPEG, PNG and BMP alike.
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                // Each row is read from Scan0 plus y times Stride and only width*4 bytes are
                // copied, so any padding at the end of a row is skipped.
                for (int y = 0; y < height; y++)
                {
                    // Format32bppArgb keeps each pixel as blue, green, red, alpha.
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    for (int x = 0; x < width; x++)
                    {
                        // Output index for pixel (x, y): with width 4, pixel (2, 1) starts at
                        // (1*4+2)*3 = 18.
                        int i = (y * width + x) * 3;
                        // Bytes are reordered from blue, green, red to red, green, blue, and the
                        // alpha byte is dropped.
                        pixels[i] = row[x * 4 + 2];
                        pixels[i + 1] = row[x * 4 + 1];
                        pixels[i + 2] = row[x * 4];
                    }
                }
            }
            finally
            {
                // Unlocking in finally releases the bitmap even if a copy throws, so it can still
                // be disposed.
                bitmap.UnlockBits(data);
            }
            return pixels;
        }
    }
}
