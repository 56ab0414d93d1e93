/*
 * Holds one upload record with every field kept as a string, including progress and the create and
 * update times. The properties use snake_case names such as huizhen_id and upload_file_name, while
 * the private backing fields use camelCase.
 */
namespace NortaLix.Uplpad.POCO
{
    public class Upload
    {
        private string _huizhenId;
        private string _uploadFileName;

        private string _createTime;
        private string _updateTime;
        private string _uploadProgress;

        private string _id;
        public string huizhen_id { get => _huizhenId; set => _huizhenId = value; }
        public string upload_file_name { get => _uploadFileName; set => _uploadFileName = value; }
        public string create_time { get => _createTime; set => _createTime = value; }
        public string update_time { get => _updateTime; set => _updateTime = value; }
        public string upload_progress { get => _uploadProgress; set => _uploadProgress = value; }
        public string id { get => _id; set => _id = value; }
    }

}
