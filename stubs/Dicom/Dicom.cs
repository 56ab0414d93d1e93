// Stand-in for the part of the fo-dicom library that this project calls: no version of fo-dicom is
// served by the package registry here. Written from the project's callers (BitmapToDicom and
// MatchStudyForm), it keeps a data set in tag order and saves it as a DICOM Part 10 file in
// explicit VR little endian.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;
using Dicom.IO.Buffer;

namespace Dicom
{
    public sealed class DicomUID
    {
        public static readonly DicomUID UltrasoundImageStorage = new DicomUID("1.2.840.10008.5.1.4.1.1.6.1");

        private DicomUID(string uid)
        {
            UID = uid;
        }

        public string UID { get; }

        /// <summary>
        /// A new UID under the 2.25 root: a random UUID written as one decimal number.
        /// </summary>
        public static DicomUID Generate()
        {
            byte[] bytes = Guid.NewGuid().ToByteArray().Concat(new byte[] { 0 }).ToArray();
            return new DicomUID("2.25." + new BigInteger(bytes));
        }
    }

    public sealed class DicomTag
    {
        internal static readonly DicomTag FileMetaInformationGroupLength = new DicomTag(0x0002, 0x0000, "UL");
        internal static readonly DicomTag FileMetaInformationVersion = new DicomTag(0x0002, 0x0001, "OB");
        internal static readonly DicomTag MediaStorageSOPClassUID = new DicomTag(0x0002, 0x0002, "UI");
        internal static readonly DicomTag MediaStorageSOPInstanceUID = new DicomTag(0x0002, 0x0003, "UI");
        internal static readonly DicomTag TransferSyntaxUID = new DicomTag(0x0002, 0x0010, "UI");
        internal static readonly DicomTag ImplementationClassUID = new DicomTag(0x0002, 0x0012, "UI");
        public static readonly DicomTag SOPClassUID = new DicomTag(0x0008, 0x0016, "UI");
        public static readonly DicomTag SOPInstanceUID = new DicomTag(0x0008, 0x0018, "UI");
        public static readonly DicomTag StudyDate = new DicomTag(0x0008, 0x0020, "DA");
        public static readonly DicomTag StudyTime = new DicomTag(0x0008, 0x0030, "TM");
        public static readonly DicomTag AccessionNumber = new DicomTag(0x0008, 0x0050, "SH");
        public static readonly DicomTag Modality = new DicomTag(0x0008, 0x0060, "CS");
        public static readonly DicomTag ModalitiesInStudy = new DicomTag(0x0008, 0x0061, "CS");
        public static readonly DicomTag ReferringPhysicianName = new DicomTag(0x0008, 0x0090, "PN");
        public static readonly DicomTag PatientName = new DicomTag(0x0010, 0x0010, "PN");
        public static readonly DicomTag PatientID = new DicomTag(0x0010, 0x0020, "LO");
        public static readonly DicomTag PatientBirthDate = new DicomTag(0x0010, 0x0030, "DA");
        public static readonly DicomTag PatientSex = new DicomTag(0x0010, 0x0040, "CS");
        public static readonly DicomTag PatientAge = new DicomTag(0x0010, 0x1010, "AS");
        public static readonly DicomTag StudyInstanceUID = new DicomTag(0x0020, 0x000D, "UI");
        public static readonly DicomTag SeriesInstanceUID = new DicomTag(0x0020, 0x000E, "UI");
        public static readonly DicomTag StudyID = new DicomTag(0x0020, 0x0010, "SH");
        public static readonly DicomTag SeriesNumber = new DicomTag(0x0020, 0x0011, "IS");
        public static readonly DicomTag InstanceNumber = new DicomTag(0x0020, 0x0013, "IS");
        public static readonly DicomTag PatientOrientation = new DicomTag(0x0020, 0x0020, "CS");
        public static readonly DicomTag ImageLaterality = new DicomTag(0x0020, 0x0062, "CS");
        public static readonly DicomTag NumberOfStudyRelatedSeries = new DicomTag(0x0020, 0x1206, "IS");
        public static readonly DicomTag NumberOfStudyRelatedInstances = new DicomTag(0x0020, 0x1208, "IS");
        public static readonly DicomTag NumberOfSeriesRelatedInstances = new DicomTag(0x0020, 0x1209, "IS");
        public static readonly DicomTag SamplesPerPixel = new DicomTag(0x0028, 0x0002, "US");
        public static readonly DicomTag PhotometricInterpretation = new DicomTag(0x0028, 0x0004, "CS");
        public static readonly DicomTag PlanarConfiguration = new DicomTag(0x0028, 0x0006, "US");
        public static readonly DicomTag Rows = new DicomTag(0x0028, 0x0010, "US");
        public static readonly DicomTag Columns = new DicomTag(0x0028, 0x0011, "US");
        public static readonly DicomTag BitsAllocated = new DicomTag(0x0028, 0x0100, "US");
        public static readonly DicomTag BitsStored = new DicomTag(0x0028, 0x0101, "US");
        public static readonly DicomTag HighBit = new DicomTag(0x0028, 0x0102, "US");
        public static readonly DicomTag PixelRepresentation = new DicomTag(0x0028, 0x0103, "US");
        public static readonly DicomTag PixelData = new DicomTag(0x7FE0, 0x0010, "OB");

        private DicomTag(ushort group, ushort element, string vr)
        {
            Group = group;
            Element = element;
            VR = vr;
        }

        public ushort Group { get; }
        public ushort Element { get; }
        internal string VR { get; }
    }

    public class DicomOtherByte
    {
        public DicomOtherByte(DicomTag tag, MemoryByteBuffer data)
        {
            Tag = tag;
            Buffer = data;
        }

        internal DicomTag Tag { get; }
        internal MemoryByteBuffer Buffer { get; }
    }

    public class DicomDataset
    {
        private readonly SortedDictionary<uint, KeyValuePair<DicomTag, byte[]>> items = new SortedDictionary<uint, KeyValuePair<DicomTag, byte[]>>();

        /// <summary>
        /// US values are written as 16-bit numbers, every other VR as text joined by '\'.
        /// </summary>
        public DicomDataset Add<T>(DicomTag tag, params T[] values)
        {
            // Only US gets a binary encoding in this stub, and every other VR is stored as ASCII
            // text. fo-dicom encodes each value by its VR, so values of binary VRs such as UL or
            // SS are written as numbers there and as text here.
            if (tag.VR == "US") return Set(tag, values.SelectMany(v => BitConverter.GetBytes(Convert.ToUInt16(v))).ToArray());
            return Set(tag, Encoding.ASCII.GetBytes(string.Join("\\", values)));
        }

        public DicomDataset Add(DicomOtherByte item)
        {
            return Set(item.Tag, item.Buffer.Data);
        }

        /// <summary>
        /// Keeps the value padded to an even length: UI and OB with a zero byte, text with a space.
        /// </summary>
        internal DicomDataset Set(DicomTag tag, byte[] value)
        {
            if (value.Length % 2 == 1) value = value.Concat(new[] { tag.VR == "UI" || tag.VR == "OB" ? (byte)0 : (byte)' ' }).ToArray();
            items.Add((uint)tag.Group << 16 | tag.Element, new KeyValuePair<DicomTag, byte[]>(tag, value));
            return this;
        }

        internal byte[] Get(DicomTag tag)
        {
            return items[(uint)tag.Group << 16 | tag.Element].Value;
        }

        internal byte[] ToBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                foreach (KeyValuePair<DicomTag, byte[]> item in items.Values)
                {
                    DicomTag tag = item.Key;
                    writer.Write(tag.Group);
                    writer.Write(tag.Element);
                    writer.Write(Encoding.ASCII.GetBytes(tag.VR));
                    if (tag.VR == "OB")
                    {
                        writer.Write((ushort)0);
                        writer.Write((uint)item.Value.Length);
                    }
                    else
                    {
                        writer.Write((ushort)item.Value.Length);
                    }
                    writer.Write(item.Value);
                }
                writer.Flush();
                return stream.ToArray();
            }
        }
    }

    public class DicomFile
    {
        private const string ExplicitVRLittleEndian = "1.2.840.10008.1.2.1";
        private const string ImplementationClassUID = "2.25.229043720413592017932386196224812283395";

        public DicomFile(DicomDataset dataset)
        {
            Dataset = dataset;
        }

        public DicomDataset Dataset { get; }

        /// <summary>
        /// Writes the 128-byte preamble, "DICM", the file meta group (its SOP class and instance
        /// taken from the data set) and then the data set.
        /// </summary>
        public void Save(string fileName)
        {
            byte[] meta = new DicomDataset()
                .Set(DicomTag.FileMetaInformationVersion, new byte[] { 0, 1 })
                .Set(DicomTag.MediaStorageSOPClassUID, Dataset.Get(DicomTag.SOPClassUID))
                .Set(DicomTag.MediaStorageSOPInstanceUID, Dataset.Get(DicomTag.SOPInstanceUID))
                .Add(DicomTag.TransferSyntaxUID, ExplicitVRLittleEndian)
                .Add(DicomTag.ImplementationClassUID, ImplementationClassUID)
                .ToBytes();
            byte[] groupLength = new DicomDataset().Set(DicomTag.FileMetaInformationGroupLength, BitConverter.GetBytes((uint)meta.Length)).ToBytes();
            using (FileStream stream = File.Create(fileName))
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(new byte[128]);
                writer.Write(Encoding.ASCII.GetBytes("DICM"));
                writer.Write(groupLength);
                writer.Write(meta);
                writer.Write(Dataset.ToBytes());
            }
        }
    }
}

namespace Dicom.IO.Buffer
{
    public class MemoryByteBuffer
    {
        public MemoryByteBuffer(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }
    }
}
