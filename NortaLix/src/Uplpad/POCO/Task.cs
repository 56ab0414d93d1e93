/*
 * Holds the state of one upload task as a plain mutable record: where the original files are,
 * where the zip built from them goes, its size, a status and the identifier the server returned.
 * Every property simply reads or writes its backing field with no checks, so null or any other
 * value is accepted.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using JpegToDicom;
using Dicom.IO.Buffer;

namespace NortaLix.Uplpad.POCO
{
    public class Task
    {
        //任务ID
        private string id;
        public string Id
        {
            set { id = value; }
            get { return id; }
        }
        //原始文件路径
        private string originalDirectory;
        public string OriginalDirectory
        {
            set { originalDirectory = value; }
            get { return originalDirectory; }
        }
        //生成的压缩文件存放路径
        private string generatedZipFilePath;
        public string GeneratedZipFilePath
        {
            set { generatedZipFilePath = value; }
            get { return generatedZipFilePath; }
        }

        //文件名
        private string fileName;
        public string FileName
        {
            set { fileName = value; }
            get { return fileName; }
        }
        //创建时间
        private DateTime createdTime;
        /// <summary>
        /// Reads as DateTime.MinValue if never assigned.
        /// </summary>
        public DateTime CreatedTime
        {
            set { createdTime = value; }
            get { return createdTime; }
        }
        //ZIP文件大小（Byte）
        private long zipFileSize;
        /// <summary>
        /// Stays 0 until set; nothing here ties it to the actual file at GeneratedZipFilePath.
        /// </summary>
        public long ZipFileSize
        {
            set { zipFileSize = value; }
            get { return zipFileSize; }
        }
        //任务状态
        private string status;
        /// <summary>
        /// A free string; this class enforces no set of allowed states.
        /// </summary>
        public string Status
        {
            set { status = value; }
            get { return status; }
        }
        // 服务器响应ID
        private string serverId;

        public string ServerId
        {
            get { return serverId; }
            set { serverId = value; }
        }
    }
}
