/*
 * Holds the string values that ImportImage copies, one by one and unchanged, into a new DICOM
 * dataset under the attribute each property is written to. Every property is a plain settable
 * string, counts and numbers included, and nothing here checks or formats them.
 */
namespace JpegToDicom
{
    /// <summary>
    /// The patient, study, series and instance values that BitmapToDicom writes into a converted
    /// image, each under its DICOM attribute.
    /// </summary>
    public class PatientInfo
    {
        public string PatientId { get; set; }
        public string PatientName { get; set; }
        /// <summary>
        /// Written to the PatientAge attribute.
        /// </summary>
        public string Age { get; set; }
        public string PatientBirthDate { get; set; }
        public string PatientSex { get; set; }
        public string StudyDate { get; set; }
        public string StudyTime { get; set; }
        public string AccessionNumber { get; set; }
        public string ReferringPhysicianName { get; set; }
        public string SeriesNumber { get; set; }
        public string StudyId { get; set; }
        public string ModalitiesInStudy { get; set; }
        public string Modality { get; set; }
        public string NumberOfStudyRelatedInstances { get; set; }
        public string NumberOfStudyRelatedSeries { get; set; }
        public string NumberOfSeriesRelatedInstances { get; set; }
        public string PatientOrientation { get; set; }
        public string ImageLaterality { get; set; }
        /// <summary>
        /// This UID and the two that follow can be filled from BitmapToDicom.GenerateUid.
        /// </summary>
        public string StudyInstanceUID { get; set; }
        public string SeriesInstanceUID { get; set; }
        public string SOPInstanceUID { get; set; }
        public string SOPClassUID { get; set; }
        /// <summary>
        /// Like the related-instance counts, this is kept as text.
        /// </summary>
        public string InstanceNumber { get; set; }
    }
}
