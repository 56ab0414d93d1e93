/*
 * Builds in-memory lists of received data by scanning the disk: one entry per study folder from
 * the store receiver and one entry per file from the print receiver. Load swaps in newly built
 * sorted lists rather than changing the old ones, so a reader still holding an old list keeps that
 * earlier snapshot. Times and sizes are stored as invariant-culture strings.
 */
using ServerModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CacheData
{
    /// <summary>
    /// One instance per AppDomain; all readers and writers share these lists.
    /// </summary>
    public static class CacheImage
    {
        /// <summary>
        /// Starts empty, so reads before Load see no studies.
        /// </summary>
        public static List<PacsScpStudy> PacsScpStudies=new List<PacsScpStudy>();
        public static List<PrintStationStudy> PrintStationStudies = new List<PrintStationStudy>();       

        /// <summary>
        /// Reads what the receivers wrote under rootDirectory: one study per folder under
        /// dicomdata/storescp/ and one image per file under dicomdata/printscp/images/, ordered by
        /// name. A missing folder gives an empty list.
        /// </summary>
        public static void Load(string rootDirectory)
        {
            DirectoryInfo pacsDir = new DirectoryInfo(Path.Combine(rootDirectory, "dicomdata", "storescp"));
            // Ordinal sorting compares character codes, so "B" sorts before "a".
            PacsScpStudies = (pacsDir.Exists ? pacsDir.GetDirectories() : new DirectoryInfo[0])
                .OrderBy(d => d.Name, StringComparer.Ordinal)
                .Select(d =>
                {
                    // Counts files in all nested subfolders; for example, three files of 100, 200
                    // and 300 bytes give instance_count 3 and size "600".
                    FileInfo[] files = d.GetFiles("*", SearchOption.AllDirectories);
                    // The received time is the folder's own last write time, not the newest file's
                    // time.
                    return new PacsScpStudy
                    {
                        directory_name = d.Name,
                        instance_count = files.Length,
                        received_time = d.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                        year_month = d.LastWriteTime.ToString("yyyy-MM", CultureInfo.InvariantCulture),
                        size = files.Sum(f => f.Length).ToString(CultureInfo.InvariantCulture)
                    };
                }).ToList();

            DirectoryInfo printDir = new DirectoryInfo(Path.Combine(rootDirectory, "dicomdata", "printscp", "images"));
            // Only files directly in the images folder are listed; subfolders are skipped.
            PrintStationStudies = (printDir.Exists ? printDir.GetFiles() : new FileInfo[0])
                .OrderBy(f => f.Name, StringComparer.Ordinal)
                .Select(f => new PrintStationStudy
                {
                    name = f.Name,
                    size = f.Length.ToString(CultureInfo.InvariantCulture),
                    received_time = f.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                    year_month = f.LastWriteTime.ToString("yyyy-MM", CultureInfo.InvariantCulture)
                }).ToList();
        }
    }
}
