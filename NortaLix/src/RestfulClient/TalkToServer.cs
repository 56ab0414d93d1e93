using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using NortaLix.Uplpad.POCO;

namespace RestfulClient
{
    /// <summary>
    /// Calls the consultation server, whose address is the ServerUrl setting in App.config.
    /// </summary>
    public static class TalkToServer
    {
        /// <summary>
        /// Registers a zip upload for the consultation. Throws when the server can't be reached or
        /// refuses the request.
        /// </summary>
        public static Message<Upload> AddUpload(string huizhenId, string zipFileName)
        {
            NameValueCollection form = new NameValueCollection();
            form["huizhen_id"] = huizhenId;
            form["upload_file_name"] = zipFileName;
            using (WebClient client = new WebClient())
            {
                byte[] reply = client.UploadValues(ConfigurationManager.AppSettings["ServerUrl"] + "upload", form);
                return JsonConvert.DeserializeObject<Message<Upload>>(Encoding.UTF8.GetString(reply));
            }
        }
    }
}
