/*
 * Lets the user choose image directories for the id passed in and queues one upload task per
 * directory. The sources are a local folder, PACS-received study folders or printer-received
 * images. The constructor loads two local HTML pages into embedded browsers, and each page's list
 * is filled from cached study data once that page finishes loading. On confirm, the selected tab
 * decides where the directories come from; printer images are first converted to DICOM files in a
 * new temporary folder. Each existing directory is registered with the server, handed to
 * TaskHandler and reported through DelegateAddTaskComplete, then the form closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using NortaLix.ClientJs;
using ServerModel;
using RestfulClient;
using System.IO;
using Dicom;
using System.Globalization;
using System.Linq;
using NortaLix.Uplpad.Service;
using NortaLix.Uplpad.POCO;


namespace NortaLix
{
    public partial class MatchStudyForm : Form
    {
        /// <summary>
        /// Invoked with null sender and args once for every task queued in btnSave_Click, so a
        /// caller can refresh its task view.
        /// </summary>
        public EventHandler DelegateAddTaskComplete;
        public String HuiZhenId;
        /// <summary>
        /// Both pages are navigated here, but their lists are rendered later in the
        /// DocumentCompleted handlers. The id is kept in a hidden label, and btnSave_Click reads it
        /// from that label's text.
        /// </summary>
        public MatchStudyForm(String huizhenId)
        {
            InitializeComponent();


            string pagePath = Environment.CurrentDirectory + "/resources/h/pacs_received.htm";
            pagePath = pagePath.Replace("%20", " "); //这句话是因为路径中部分含有%20导致异常inno
            browserPacs.Navigate(pagePath);

            pagePath = Environment.CurrentDirectory + "/resources/h/print_received.htm";
            pagePath = pagePath.Replace("%20", " "); //这句话是因为路径中部分含有%20导致异常inno
            browserPrint.Navigate(pagePath);


            lblHuiZhenId.Text = huizhenId;
            this.HuiZhenId = huizhenId;
            lblHuiZhenId.Visible = false;
         


        }





        void RenderPacsScpStudies()
        {
            // {0} is used twice, as the checkbox value and as the visible directory name; each
            // checkbox calls the page's choose() on change.
            string itemTpt = "<tr><td><input type=\"checkbox\" onchange=\"choose()\" value=\"{0}\"/></td><td>{0}</td><td>{1}</td><td>{2}</td></tr>";
            List<PacsScpStudy> list = CacheData.CacheImage.PacsScpStudies;
            StringBuilder itemsHtml = new StringBuilder();
            foreach (PacsScpStudy item in list)
            {
                itemsHtml.AppendFormat(itemTpt, item.directory_name, item.received_time, item.size);
            }
            HtmlDocument doc = this.browserPacs.Document;
            MessageBox.Show(itemsHtml.ToString());
            // The page must contain an element with id "list". This runs from DocumentCompleted,
            // so the document is loaded by then.
            doc.GetElementById("list").InnerHtml = itemsHtml.ToString();
            MessageBox.Show(doc.GetElementById("list").InnerHtml);

        }

        void RenderPrintStationStudies()
        {
            // The name cell links to the page's showPrintImage() with the image name, so the user
            // can preview an image before choosing it.
            string itemTpt = "<tr><td><input type=\"checkbox\" onchange=\"choose()\" value=\"{0}\"/></td><td><a href=\"javascript:showPrintImage('{0}')\" >{0}</a></td><td>{1}</td><td>{2}</td></tr>";
            List<PrintStationStudy> list = CacheData.CacheImage.PrintStationStudies;
            StringBuilder itemsHtml = new StringBuilder();
            foreach (PrintStationStudy item in list)
            {
                itemsHtml.AppendFormat(itemTpt, item.name, item.received_time, item.size);
            }
            HtmlDocument doc = this.browserPrint.Document;
            doc.GetElementById("list").InnerHtml = itemsHtml.ToString();

        }

        /// <summary>
        /// ObjectForScripting exposes a ServerJsToClient instance to each page's script through
        /// window.external.
        /// </summary>
        private void MatchStudyForm_Load(object sender, EventArgs e)
        {
            browserPacs.ObjectForScripting = new ServerJsToClient();
            browserPrint.ObjectForScripting = new ServerJsToClient();

        }


        private void browserPacs_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            RenderPacsScpStudies();

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Tab index 0 is the local folder, 1 is PACS studies and 2 is printer images; any
            // other index adds nothing, so the form just closes.
            int tabIndex = this.tab.SelectedIndex;
            List<string> dicomDirPathList = new List<string>();
            switch (tabIndex)
            {
                case 0:
                    dicomDirPathList.Add(txtDicomFilePath.Text);
                    break;
                case 1:


                    HtmlDocument docPacs = this.browserPacs.Document;
                    // The page keeps the chosen names in the "values" element as a
                    // semicolon-separated string. "a;b;" yields two paths, and empty pieces are
                    // skipped.
                    string values = docPacs.GetElementById("values").GetAttribute("value");


                    foreach (string dirname in values.Split(';'))
                    {
                        if (string.IsNullOrWhiteSpace(dirname)) continue;
                        string pacsStudyDirPath = Environment.CurrentDirectory + @"/dicomdata/storescp/" + dirname;
                        dicomDirPathList.Add(pacsStudyDirPath);
                    }

                    break;
                case 2:

                    HtmlDocument docPrint = this.browserPrint.Document;

                    string printValues = docPrint.GetElementById("values").GetAttribute("value");
                    // With nothing chosen, no directory is added and the form closes without
                    // queuing anything.
                    if (string.IsNullOrWhiteSpace(printValues)) break;

                    // A folder named to the millisecond (17 digits) keeps repeated confirms from
                    // writing into the same temporary folder.
                    string tmpPath = Environment.CurrentDirectory + "/tmp/" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    Directory.CreateDirectory(tmpPath);
                    // This 12-digit timestamp serves as both PatientId and AccessionNumber for
                    // every image in this batch.
                    string t = DateTime.Now.ToString("yyMMddHHmmss");

                    string[] imageNames = printValues.Split(';');


                    // One UID is generated per confirm and used as both study and series UID for
                    // every converted image, grouping them as one series.
                    Dicom.DicomUID seriesUid = JpegToDicom.BitmapToDicom.GenerateUid();

                    int len = imageNames.Count(d => !string.IsNullOrWhiteSpace(d) && File.Exists(Environment.CurrentDirectory + "/dicomdata/printscp/images/" + d));
                    // The counter rises only after a file is written, so instance numbers run
                    // 1..len with no gaps for skipped names.
                    int instanceNumber = 1;
                    foreach (string imageName in imageNames)
                    {
                        if (string.IsNullOrWhiteSpace(imageName)) continue;
                        string path = Environment.CurrentDirectory + "/dicomdata/printscp/images/" + imageName;

                        if (!File.Exists(path)) continue;

                        Dicom.DicomUID instanceUid = JpegToDicom.BitmapToDicom.GenerateUid();

                        JpegToDicom.PatientInfo baseInfo = new JpegToDicom.PatientInfo();
                        baseInfo.PatientId = t;
                        baseInfo.PatientName = "N/A";
                        baseInfo.Age = "0";
                        baseInfo.PatientBirthDate = "00000000";
                        baseInfo.PatientSex = "UN";
                        baseInfo.StudyDate = "00000000";
                        baseInfo.StudyTime = "0000";
                        baseInfo.AccessionNumber = t;
                        baseInfo.ReferringPhysicianName = "NA";
                        baseInfo.SeriesNumber = "1";
                        baseInfo.StudyId = "1000";
                        baseInfo.ModalitiesInStudy = "";
                        baseInfo.Modality = "Printer";
                        baseInfo.NumberOfStudyRelatedInstances = "";
                        baseInfo.NumberOfStudyRelatedSeries = "1";
                        // len counts the non-empty names whose file exists, the images written here;
                        // for "a.jpg;b.jpg;" it is 2.
                        baseInfo.NumberOfSeriesRelatedInstances = len.ToString(CultureInfo.InvariantCulture);
                        baseInfo.PatientOrientation = "NA";
                        baseInfo.ImageLaterality = "NA";
                        baseInfo.StudyInstanceUID = seriesUid.UID;
                        baseInfo.SeriesInstanceUID = seriesUid.UID;
                        baseInfo.SOPInstanceUID = instanceUid.UID;
                        baseInfo.SOPClassUID = Dicom.DicomUID.UltrasoundImageStorage.UID;
                        baseInfo.InstanceNumber = instanceNumber.ToString(CultureInfo.InvariantCulture);
                        DicomFile file = JpegToDicom.BitmapToDicom.ImportImage(path, baseInfo);
                        file.Save(tmpPath + "/" + instanceUid.UID + ".dcm");
                        instanceNumber++;
                    }


                    // The folder is added even if no image was written; it exists, so it still
                    // passes the check below.
                    dicomDirPathList.Add(tmpPath);
                    break;
                default:
                    break;
            }

            foreach (string dicomDir in dicomDirPathList)
            {
                // An empty text box or a missing folder is skipped silently, so it produces no
                // task.
                if (string.IsNullOrEmpty(dicomDir) || !Directory.Exists(dicomDir)) continue;

                    string huizhenId = this.lblHuiZhenId.Text;

                    string zipFileName = RDUCommon.GenerateFileName(huizhenId);


                    Message<Upload> ret=null;
                    try
                    {
                     ret = TalkToServer.AddUpload(huizhenId, zipFileName);
                        // The id stored on the task becomes the zip name without ".zip", for
                        // example "abc.zip" gives "abc".
                        huizhenId = zipFileName.Replace(".zip", "");
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show("上传失败，可能是无法连接到服务器");
                        // A server error returns immediately: the form stays open, and later
                        // directories are not registered.
                        return;
                    }

                    string zipFullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, zipFileName);

                    Task t = new Task();

                    t.Id = Guid.NewGuid().ToString();

                    t.FileName = zipFileName;

                    t.ServerId = huizhenId;
                    t.OriginalDirectory = dicomDir;
                    t.GeneratedZipFilePath = zipFullPath;
                    t.CreatedTime = DateTime.Now;
                    t.Status = "new";

                    // The task starts with status "new" and records both the source directory and
                    // the zip path under the application base directory.
                    TaskHandler.AddTask(t);

                    if(DelegateAddTaskComplete!=null)
                    {
                        DelegateAddTaskComplete(null,null);
                    }
                

            }
            // Reached after every directory is handled or skipped, including when the list is
            // empty.
            this.Close();

           
        }

        private void btnBrowseFolder_Click(object sender, EventArgs e)
        {


            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtDicomFilePath.Text = this.folderBrowserDialog1.SelectedPath;

            }
        }

        private void browserPrint_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            RenderPrintStationStudies();
        }
    }
}
